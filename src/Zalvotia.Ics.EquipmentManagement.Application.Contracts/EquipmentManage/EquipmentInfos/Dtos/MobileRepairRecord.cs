/*
 * A repair entry for the mobile card; its times are strings, not DateTime values.
 */
namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Dtos;

public class MobileRepairRecord
{
    public string RepairTime { get; set; }

    public string NextRepairTime { get; set; }

    public string RepairDesc { get; set; }
}
