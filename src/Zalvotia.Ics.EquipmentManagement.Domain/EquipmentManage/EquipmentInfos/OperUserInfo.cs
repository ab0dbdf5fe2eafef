/*
 * An id and name pair for a responsible operator, held as a plain class rather than an entity.
 */
using System;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos;

/// <summary>
/// 操作负责人
/// </summary>
public class OperUserInfo
{
    public Guid OperUserId { get; set; }

    public string OperUserName { get; set; }
}
