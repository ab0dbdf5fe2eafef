/*
 * In/out service contract that declares no members beyond IApplicationService.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords;

public interface IEquipmentInOutRecordAppService : IApplicationService
{
}
