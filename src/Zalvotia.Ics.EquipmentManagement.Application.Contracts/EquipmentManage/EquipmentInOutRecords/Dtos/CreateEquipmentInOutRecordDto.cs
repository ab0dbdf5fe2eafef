/*
 * Input for a single in/out event of one equipment item: which item it is, its InOutState and when
 * the event happened.
 */
using System;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords.Dtos;

public class CreateEquipmentInOutRecordDto
{
    public Guid EquipmentInfoId { get; set; }

    public InOutState InOutState { get; set; }

    public DateTime InOrOutTime { get; set; }
}
