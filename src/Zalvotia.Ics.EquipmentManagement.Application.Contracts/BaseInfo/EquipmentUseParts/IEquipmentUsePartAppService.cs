/*
 * Use part service contract that declares no members beyond IApplicationService.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentUseParts;

public interface IEquipmentUsePartAppService : IApplicationService
{
}
