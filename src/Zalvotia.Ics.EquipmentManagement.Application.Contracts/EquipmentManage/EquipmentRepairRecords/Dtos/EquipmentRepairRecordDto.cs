/*
 * A repair record as returned to clients: the equipment item it belongs to, the repair and next
 * repair times, a description and the attached files.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.StaffManagement.FileManage;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentRepairRecords.Dtos;

public class EquipmentRepairRecordDto : EntityDto<Guid>
{
    public Guid EquipmentInfoId { get; set; }

    public DateTime RepairTime { get; set; }

    public DateTime NextRepairTime { get; set; }

    public string RepairDesc { get; set; }

    public List<FileInfoModel> FileModels { get; set; }
}
