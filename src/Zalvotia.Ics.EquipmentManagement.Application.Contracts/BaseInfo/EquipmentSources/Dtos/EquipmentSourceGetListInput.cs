/*
 * Source list query with paging and sorting plus optional Name and No filters.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources.Dtos;

public class EquipmentSourceGetListInput : PagedAndSortedResultRequestDto
{
    public string Name { get; set; }

    public string No { get; set; }
}
