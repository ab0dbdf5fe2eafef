/*
 * Staff entity with a Guid key and a Name.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.StaffManagement.StaffInfos;

/// <summary>
/// 员工信息
/// </summary>
public class StaffInfo : Entity<Guid>
{
    public string Name { get; set; }
}
