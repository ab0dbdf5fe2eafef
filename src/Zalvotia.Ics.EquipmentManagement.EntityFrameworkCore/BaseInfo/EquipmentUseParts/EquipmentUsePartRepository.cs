/*
 * EF Core repository for use parts over EquipmentManagementDbContext; the generic base supplies
 * every query and write, and this class adds none.
 */
using System;
using Zalvotia.Ics.EquipmentManagement.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentUseParts;

public class EquipmentUsePartRepository : EfCoreRepository<EquipmentManagementDbContext, EquipmentUsePart, Guid>, IEquipmentUsePartRepository
{
    public EquipmentUsePartRepository(EquipmentManagementDbContext dbContext) : base(dbContext)
    {
    }
}
