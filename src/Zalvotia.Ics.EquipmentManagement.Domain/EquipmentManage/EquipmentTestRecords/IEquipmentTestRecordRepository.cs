/*
 * Test repository contract that adds nothing to ABP's generic IRepository.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords;

public interface IEquipmentTestRecordRepository : IRepository<EquipmentTestRecord, Guid>
{
}
