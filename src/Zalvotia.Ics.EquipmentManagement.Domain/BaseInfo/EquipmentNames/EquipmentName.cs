/*
 * Equipment name entity holding Name, No and the Guid of its category; the category is a plain id
 * with no navigation property.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames;

/// <summary>
/// 设备名称
/// </summary>
public class EquipmentName : Entity<Guid>
{
    public string Name { get; set; }

    public string No { get; set; }

    public Guid EquipmentCategoryId { get; set; }
}
