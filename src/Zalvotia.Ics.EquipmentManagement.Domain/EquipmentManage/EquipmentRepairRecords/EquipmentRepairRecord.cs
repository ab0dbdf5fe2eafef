/*
 * One repair of an equipment, linked by its Guid, with the repair and next repair times, a
 * description, and attached files kept as JSON text that SetFileModels writes and GetFileModels
 * reads back, as an empty list for a null column or a saved null.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Zalvotia.Ics.StaffManagement.FileManage;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentRepairRecords;

/// <summary>
/// 设备维修记录
/// </summary>
public class EquipmentRepairRecord : Entity<Guid>
{
    public Guid EquipmentInfoId { get; set; }

    public DateTime RepairTime { get; set; }

    public DateTime NextRepairTime { get; set; }

    public string RepairDesc { get; set; }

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
