/*
 * Input for a test of one equipment item: the test time, the next test time, a nullable qualified
 * flag and the attached files.
 */
using System;
using System.Collections.Generic;
using Zalvotia.Ics.StaffManagement.FileManage;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords.Dtos;

public class CreateEquipmentTestRecordDto
{
    public Guid EquipmentInfoId { get; set; }

    public DateTime TestTime { get; set; }

    public DateTime NextTestTime { get; set; }

    public bool? IsQualified { get; set; }

    public List<FileInfoModel> FileModels { get; set; }
}
