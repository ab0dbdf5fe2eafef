/*
 * EF Core repository for equipment names over the shared context; all of its behaviour comes from
 * the generic base.
 */
using System;
using Zalvotia.Ics.EquipmentManagement.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames;

public class EquipmentNameRepository : EfCoreRepository<EquipmentManagementDbContext, EquipmentName, Guid>, IEquipmentNameRepository
{
    public EquipmentNameRepository(EquipmentManagementDbContext dbContext) : base(dbContext)
    {
    }
}
