/*
 * A label and description pair, shown as a list on the mobile equipment card.
 */
namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Dtos;

public class DeviceInfo
{
    public string Label { get; set; }

    public string Desc { get; set; }
}
