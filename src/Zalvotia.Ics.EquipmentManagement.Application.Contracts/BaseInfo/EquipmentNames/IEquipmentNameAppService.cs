/*
 * Name service contract that declares no members beyond IApplicationService.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames;

public interface IEquipmentNameAppService : IApplicationService
{
}
