/*
 * Paging, sorting and a name filter that EquipmentCategoryAppService matches as a substring.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentCategorys.Dtos;

public class EquipmentCategoryGetListInput : PagedAndSortedResultRequestDto
{
    public string Name { get; set; }
}
