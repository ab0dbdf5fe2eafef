/*
 * Three states; In has the value 0, so it is the default value.
 */
namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos;

/// <summary>
/// 进出场状态
/// </summary>
public enum InOutState
{
    In,
    InServer,
    Out
}
