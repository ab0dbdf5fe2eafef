/*
 * Use part repository contract that adds nothing to ABP's generic IRepository.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentUseParts;

public interface IEquipmentUsePartRepository : IRepository<EquipmentUsePart, Guid>
{
}
