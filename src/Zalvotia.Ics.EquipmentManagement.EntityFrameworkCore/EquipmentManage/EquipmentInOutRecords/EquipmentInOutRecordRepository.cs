/*
 * EF Core repository for in/out records over EquipmentManagementDbContext; the generic base
 * supplies every query and write, and this class adds none.
 */
using System;
using Zalvotia.Ics.EquipmentManagement.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords;

public class EquipmentInOutRecordRepository : EfCoreRepository<EquipmentManagementDbContext, EquipmentInOutRecord, Guid>, IEquipmentInOutRecordRepository
{
    public EquipmentInOutRecordRepository(EquipmentManagementDbContext dbContext) : base(dbContext)
    {
    }
}
