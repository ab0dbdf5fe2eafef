/*
 * Source service contract that declares no members beyond IApplicationService.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources;

public interface IEquipmentSourceAppService : IApplicationService
{
}
