/*
 * Equipment category entity with a Guid key and a Name.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentCategorys;

/// <summary>
/// 设备分类
/// </summary>
public class EquipmentCategory : Entity<Guid>
{
    public string Name { get; set; }
}
