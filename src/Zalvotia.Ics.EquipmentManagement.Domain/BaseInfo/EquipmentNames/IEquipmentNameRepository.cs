/*
 * Name repository contract that adds nothing to ABP's generic IRepository.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames;

public interface IEquipmentNameRepository : IRepository<EquipmentName, Guid>
{
}
