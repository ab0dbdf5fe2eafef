/*
 * EF Core context with one table set for each equipment entity plus StaffInfo, so staff rows live
 * in the same SQLite database. Program.cs calls EnsureCreated on it at startup, which builds the
 * schema from these DbSet properties. When the database already has tables, EnsureCreated does
 * nothing, so a DbSet added later gets no table in an existing database file. Tables, keys and
 * columns follow EF Core conventions.
 */
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentCategorys;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentUseParts;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentRepairRecords;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords;
using Zalvotia.Ics.StaffManagement.StaffInfos;

namespace Zalvotia.Ics.EquipmentManagement.EntityFrameworkCore;

public class EquipmentManagementDbContext : DbContext
{
    public DbSet<EquipmentSource> EquipmentSources { get; set; }

    public DbSet<EquipmentUsePart> EquipmentUseParts { get; set; }

    public DbSet<EquipmentCategory> EquipmentCategorys { get; set; }

    public DbSet<EquipmentName> EquipmentNames { get; set; }

    public DbSet<EquipmentInfo> EquipmentInfos { get; set; }

    public DbSet<EquipmentInOutRecord> EquipmentInOutRecords { get; set; }

    public DbSet<EquipmentRepairRecord> EquipmentRepairRecords { get; set; }

    public DbSet<EquipmentTestRecord> EquipmentTestRecords { get; set; }

    /// <summary>
    /// Gives the generic StaffInfo repository registered in the EF Core module a table in this same
    /// context.
    /// </summary>
    public DbSet<StaffInfo> StaffInfos { get; set; }

    /// <summary>
    /// The options, including the SQLite provider and connection string, come from AddDbContext in
    /// the EF Core module.
    /// </summary>
    public EquipmentManagementDbContext(DbContextOptions<EquipmentManagementDbContext> options) : base(options)
    {
    }
}
