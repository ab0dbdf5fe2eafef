/*
 * In/out repository contract that adds nothing to ABP's generic IRepository.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords;

public interface IEquipmentInOutRecordRepository : IRepository<EquipmentInOutRecord, Guid>
{
}
