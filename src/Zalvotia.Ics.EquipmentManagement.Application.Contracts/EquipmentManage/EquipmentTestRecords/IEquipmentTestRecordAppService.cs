/*
 * Test service contract that declares no members beyond IApplicationService.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords;

public interface IEquipmentTestRecordAppService : IApplicationService
{
}
