/*
 * EF Core repository for repair records over EquipmentManagementDbContext; the generic base
 * supplies every query and write, and this class adds none.
 */
using System;
using Zalvotia.Ics.EquipmentManagement.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentRepairRecords;

public class EquipmentRepairRecordRepository : EfCoreRepository<EquipmentManagementDbContext, EquipmentRepairRecord, Guid>, IEquipmentRepairRecordRepository
{
    public EquipmentRepairRecordRepository(EquipmentManagementDbContext dbContext) : base(dbContext)
    {
    }
}
