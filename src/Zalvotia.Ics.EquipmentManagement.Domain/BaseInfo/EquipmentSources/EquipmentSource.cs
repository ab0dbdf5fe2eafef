/*
 * Equipment source entity with a Guid key, a Name and a No.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources;

/// <summary>
/// 设备来源
/// </summary>
public class EquipmentSource : Entity<Guid>
{
    public string Name { get; set; }

    public string No { get; set; }
}
