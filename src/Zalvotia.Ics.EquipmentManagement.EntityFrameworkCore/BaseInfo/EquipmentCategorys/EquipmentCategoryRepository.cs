/*
 * EF Core repository for categories over EquipmentManagementDbContext; the generic base supplies
 * every query and write, and this class adds none.
 */
using System;
using Zalvotia.Ics.EquipmentManagement.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentCategorys;

public class EquipmentCategoryRepository : EfCoreRepository<EquipmentManagementDbContext, EquipmentCategory, Guid>, IEquipmentCategoryRepository
{
    public EquipmentCategoryRepository(EquipmentManagementDbContext dbContext) : base(dbContext)
    {
    }
}
