/*
 * One test of an equipment, linked by its Guid, with the test and next test times, an optional
 * qualified flag, and attached files kept as JSON text that SetFileModels writes and GetFileModels
 * reads back, as an empty list for a null column or a saved null.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Zalvotia.Ics.StaffManagement.FileManage;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords;

/// <summary>
/// 设备校验记录
/// </summary>
public class EquipmentTestRecord : Entity<Guid>
{
    public Guid EquipmentInfoId { get; set; }

    public DateTime TestTime { get; set; }

    public DateTime NextTestTime { get; set; }

    public bool? IsQualified { get; set; }

    public string FileModelsJson { get; private set; }

    public void SetFileModels(List<FileInfoModel> fileModels)
    {
        FileModelsJson = JsonSerializer.Serialize(fileModels);
    }

    public List<FileInfoModel> GetFileModels()
    {
        return JsonSerializer.Deserialize<List<FileInfoModel>>(FileModelsJson ?? "null") ?? new List<FileInfoModel>();
    }
}
