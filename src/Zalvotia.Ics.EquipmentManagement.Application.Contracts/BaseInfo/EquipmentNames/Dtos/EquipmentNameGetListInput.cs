/*
 * Name list query with paging and sorting; EquipmentCategoryId is nullable here, unlike on the
 * entity, so a request can leave it unset.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames.Dtos;

public class EquipmentNameGetListInput : PagedAndSortedResultRequestDto
{
    public Guid? EquipmentCategoryId { get; set; }

    public string Name { get; set; }

    public string No { get; set; }
}
