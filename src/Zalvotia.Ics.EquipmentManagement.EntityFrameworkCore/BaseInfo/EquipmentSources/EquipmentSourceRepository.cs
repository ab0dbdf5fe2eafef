/*
 * EF Core repository for equipment sources over the shared context; all of its behaviour comes
 * from the generic base.
 */
using System;
using Zalvotia.Ics.EquipmentManagement.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources;

public class EquipmentSourceRepository : EfCoreRepository<EquipmentManagementDbContext, EquipmentSource, Guid>, IEquipmentSourceRepository
{
    public EquipmentSourceRepository(EquipmentManagementDbContext dbContext) : base(dbContext)
    {
    }
}
