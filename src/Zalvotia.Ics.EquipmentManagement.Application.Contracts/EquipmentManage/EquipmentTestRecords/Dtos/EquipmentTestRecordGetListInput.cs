/*
 * Test list query with paging, sorting and an optional equipment item id.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords.Dtos;

public class EquipmentTestRecordGetListInput : PagedAndSortedResultRequestDto
{
    public Guid? EquipmentInfoId { get; set; }
}
