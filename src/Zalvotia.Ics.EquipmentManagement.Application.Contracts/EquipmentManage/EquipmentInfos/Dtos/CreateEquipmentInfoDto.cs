/*
 * Input for a new equipment item: code, model and card texts, and the ids of its name, category,
 * source and use part entries. It also carries an optional qualified flag and entry time, the
 * responsible operators, and attached and image files described by FileInfoModel.
 */
using System;
using System.Collections.Generic;
using Zalvotia.Ics.StaffManagement.FileManage;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Dtos;

public class CreateEquipmentInfoDto
{
    public string Code { get; set; }

    public string Model { get; set; }

    public string Card { get; set; }

    public Guid EquipmentNameId { get; set; }

    public Guid EquipmentCategoryId { get; set; }

    public Guid EquipmentSourceId { get; set; }

    public Guid EquipmentUsePartId { get; set; }

    public bool? IsQualified { get; set; }

    public DateTime? InTime { get; set; }

    public List<OperUserInfo> OperUsers { get; set; }

    public List<FileInfoModel> FileModels { get; set; }

    public FileInfoModel ImgFileModel { get; set; }
}
