/*
 * Holds one piece of equipment: code, model and card, Guid links to its name, category, source and
 * use part, an optional qualification flag, the current in/out state and optional in and out
 * times. Operators, attached files and the one image are kept as JSON text in private-set columns.
 * Only the Set methods write those columns, and the Get methods read them, deserializing a fresh
 * copy on each call, so editing a returned list changes nothing until it is set again.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Zalvotia.Ics.StaffManagement.FileManage;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos;

/// <summary>
/// 设备信息
/// </summary>
public class EquipmentInfo : Entity<Guid>
{
    public string Code { get; set; }

    public string Model { get; set; }

    public string Card { get; set; }

    public Guid EquipmentNameId { get; set; }

    public Guid EquipmentCategoryId { get; set; }

    public Guid EquipmentSourceId { get; set; }

    public Guid EquipmentUsePartId { get; set; }

    public bool? IsQualified { get; set; }

    public InOutState CurrentInOutState { get; set; }

    public DateTime? InTime { get; set; }

    public DateTime? OutTime { get; set; }

    public string FileModelsJson { get; private set; }

    public void SetFileModels(List<FileInfoModel> fileModels)
    {
        FileModelsJson = JsonSerializer.Serialize(fileModels);
    }

    public List<FileInfoModel> GetFileModels()
    {
        // A null column and a list saved as null both read as the JSON null, which becomes an
        // empty list here; GetEquipmentImgInfo returns null in the same cases.
        return JsonSerializer.Deserialize<List<FileInfoModel>>(FileModelsJson ?? "null") ?? new List<FileInfoModel>();
    }

    public string OperUsersJson { get; private set; }

    public string EquipmentImgInfoJson { get; private set; }

    public void SetOperUsers(List<OperUserInfo> operUsers)
    {
        OperUsersJson = JsonSerializer.Serialize(operUsers);
    }

    public List<OperUserInfo> GetOperUsers()
    {
        return JsonSerializer.Deserialize<List<OperUserInfo>>(OperUsersJson ?? "null") ?? new List<OperUserInfo>();
    }

    public void SetEquipmentImgInfo(FileInfoModel imgFileModel)
    {
        EquipmentImgInfoJson = JsonSerializer.Serialize(imgFileModel);
    }

    public FileInfoModel GetEquipmentImgInfo()
    {
        return JsonSerializer.Deserialize<FileInfoModel>(EquipmentImgInfoJson ?? "null");
    }
}
