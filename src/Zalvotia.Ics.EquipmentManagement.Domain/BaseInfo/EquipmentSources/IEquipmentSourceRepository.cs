/*
 * Source repository contract that adds nothing to ABP's generic IRepository.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentSources;

public interface IEquipmentSourceRepository : IRepository<EquipmentSource, Guid>
{
}
