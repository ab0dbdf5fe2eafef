/*
 * An equipment item as returned to clients. It has the fields of the create input plus
 * CurrentInOutState and OutTime, and the names of its source, category, name and use part entries
 * next to their ids.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.StaffManagement.FileManage;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Dtos;

/// <summary>
/// 设备信息
/// </summary>
public class EquipmentInfoDto : EntityDto<Guid>
{
    public string Code { get; set; }

    public string Model { get; set; }

    public string Card { get; set; }

    public Guid EquipmentNameId { get; set; }

    public Guid EquipmentCategoryId { get; set; }

    public Guid EquipmentSourceId { get; set; }

    public Guid EquipmentUsePartId { get; set; }

    public bool? IsQualified { get; set; }

    /// <summary>
    /// An unset value reads as In, because In is the enum's first member and so its zero value.
    /// </summary>
    public InOutState CurrentInOutState { get; set; }

    public DateTime? InTime { get; set; }

    /// <summary>
    /// There is no matching field in the create input, so this value is set elsewhere.
    /// </summary>
    public DateTime? OutTime { get; set; }

    public List<OperUserInfo> OperUsers { get; set; }

    public List<FileInfoModel> FileModels { get; set; }

    public FileInfoModel ImgFileModel { get; set; }

    public string EquipmentSourceName { get; set; }

    public string EquipmentCategoryName { get; set; }

    public string EquipmentNameName { get; set; }

    public string EquipmentUsePartName { get; set; }
}
