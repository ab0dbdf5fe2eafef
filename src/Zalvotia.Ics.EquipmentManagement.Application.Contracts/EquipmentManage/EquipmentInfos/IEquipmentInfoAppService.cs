/*
 * Equipment service contract that declares no members beyond IApplicationService.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos;

public interface IEquipmentInfoAppService : IApplicationService
{
}
