/*
 * Record list query with paging, sorting and an optional equipment item id.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords.Dtos;

public class EquipmentInOutRecordGetListInput : PagedAndSortedResultRequestDto
{
    public Guid? EquipmentInfoId { get; set; }
}
