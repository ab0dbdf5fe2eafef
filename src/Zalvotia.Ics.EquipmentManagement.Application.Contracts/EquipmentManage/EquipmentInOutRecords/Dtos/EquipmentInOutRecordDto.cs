/*
 * An in/out record as returned; besides InOrOutTime from the input, it carries CreationTime, which
 * the entity gets from its CreationAuditedEntity base.
 */
using System;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords.Dtos;

public class EquipmentInOutRecordDto : EntityDto<Guid>
{
    public Guid EquipmentInfoId { get; set; }

    public InOutState InOutState { get; set; }

    public DateTime InOrOutTime { get; set; }

    public DateTime CreationTime { get; set; }
}
