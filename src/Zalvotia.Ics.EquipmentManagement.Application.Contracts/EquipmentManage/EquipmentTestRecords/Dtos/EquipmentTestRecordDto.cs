/*
 * A test record as returned to clients, with the same fields as the create input plus the Guid id
 * from EntityDto.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.StaffManagement.FileManage;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords.Dtos;

public class EquipmentTestRecordDto : EntityDto<Guid>
{
    public Guid EquipmentInfoId { get; set; }

    public DateTime TestTime { get; set; }

    public DateTime NextTestTime { get; set; }

    public bool? IsQualified { get; set; }

    public List<FileInfoModel> FileModels { get; set; }
}
