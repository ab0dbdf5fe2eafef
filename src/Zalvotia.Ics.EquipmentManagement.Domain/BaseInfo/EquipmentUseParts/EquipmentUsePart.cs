/*
 * Use part entity with a Guid key, a Name and a No.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentUseParts;

/// <summary>
/// 设备使用部位
/// </summary>
public class EquipmentUsePart : Entity<Guid>
{
    public string Name { get; set; }

    public string No { get; set; }
}
