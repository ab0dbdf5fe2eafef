/*
 * A test entry for the mobile card; its times and qualified flag are all strings.
 */
namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos.Dtos;

public class MobileTestRecord
{
    public string TestTime { get; set; }

    public string NextTestTime { get; set; }

    public string IsQualified { get; set; }
}
