/*
 * Equipment list query with paging and sorting plus optional category, use part, code, card and
 * entry time filters.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Dtos;

public class EquipmentInfoGetListInput : PagedAndSortedResultRequestDto
{
    public Guid? EquipmentCategoryId { get; set; }

    public Guid? EquipmentUsePartId { get; set; }

    public string Code { get; set; }

    public string Card { get; set; }

    public List<DateTime?> InTimes { get; set; }

    /// <summary>
    /// This is a plain bool, so an omitted value reads as false.
    /// </summary>
    public bool OutHide { get; set; }
}
