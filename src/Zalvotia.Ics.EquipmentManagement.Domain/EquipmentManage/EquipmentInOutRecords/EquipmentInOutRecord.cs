/*
 * One in/out event for an equipment item, linked by a plain id; the creation-audited base adds
 * CreationTime and a creator id, which are kept apart from InOrOutTime.
 */
using System;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos;
using Volo.Abp.Domain.Entities.Auditing;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords;

/// <summary>
/// 设备出入库记录
/// </summary>
public class EquipmentInOutRecord : CreationAuditedEntity<Guid>
{
    public Guid EquipmentInfoId { get; set; }

    public InOutState InOutState { get; set; }

    public DateTime InOrOutTime { get; set; }
}
