/*
 * Batch form of the in/out input; one state and one time apply to every equipment id in the list.
 */
using System;
using System.Collections.Generic;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords.Dtos;

/// <summary>
/// 批量进出场
/// </summary>
public class CreateInOutRecordsDto
{
    public List<Guid> EquipmentInfoIds { get; set; }

    public InOutState InOutState { get; set; }

    public DateTime InOrOutTime { get; set; }
}
