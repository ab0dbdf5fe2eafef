/*
 * Category service contract that declares no members beyond IApplicationService.
 */
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentCategorys;

public interface IEquipmentCategoryAppService : IApplicationService
{
}
