/*
 * EF Core repository for test records over EquipmentManagementDbContext; the generic base supplies
 * every query and write, and this class adds none.
 */
using System;
using Zalvotia.Ics.EquipmentManagement.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords;

public class EquipmentTestRecordRepository : EfCoreRepository<EquipmentManagementDbContext, EquipmentTestRecord, Guid>, IEquipmentTestRecordRepository
{
    public EquipmentTestRecordRepository(EquipmentManagementDbContext dbContext) : base(dbContext)
    {
    }
}
