/*
 * Card for the mobile view of one item: its image, its name, label and description pairs, and its
 * repair and test records, with dates and flags given as preformatted strings.
 */
using System.Collections.Generic;
using Zalvotia.Ics.StaffManagement.FileManage;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Dtos;

/// <summary>
/// 移动端设备卡片
/// </summary>
public class MobileEquipmentInfoDto
{
    public FileInfoModel ImgFileModel { get; set; }

    public string Name { get; set; }

    public List<DeviceInfo> DeviceInfos { get; set; }

    public List<MobileRepairRecord> equipmentRepairRecords { get; set; }

    public List<MobileTestRecord> equipmentTestRecords { get; set; }
}
