/*
 * EF Core repository for equipment items over the shared context; all of its behaviour comes from
 * the generic base.
 */
using System;
using Zalvotia.Ics.EquipmentManagement.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos;

public class EquipmentInfoRepository : EfCoreRepository<EquipmentManagementDbContext, EquipmentInfo, Guid>, IEquipmentInfoRepository
{
    public EquipmentInfoRepository(EquipmentManagementDbContext dbContext) : base(dbContext)
    {
    }
}
