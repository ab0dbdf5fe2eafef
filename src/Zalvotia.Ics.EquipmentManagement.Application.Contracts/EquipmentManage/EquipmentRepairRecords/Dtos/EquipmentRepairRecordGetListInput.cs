/*
 * Repair list query; here EquipmentInfoId is a required Guid, not nullable as in the test and
 * in/out queries.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentRepairRecords.Dtos;

public class EquipmentRepairRecordGetListInput : PagedAndSortedResultRequestDto
{
    public Guid EquipmentInfoId { get; set; }
}
