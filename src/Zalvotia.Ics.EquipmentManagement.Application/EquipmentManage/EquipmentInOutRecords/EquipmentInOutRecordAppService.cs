/*
 * Serves equipment in/out records through ABP's CRUD application service. It adds a filter by
 * equipment ordered by creation time, an unpaged list of every record, and a bulk call that
 * records one movement for several pieces of equipment. The bulk call loads each equipment info,
 * updates its current state and the matching time, builds one record per id, and inserts all
 * records in a single call after the loop. Every permission check reuses the equipment info policy
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Microsoft.Extensions.Localization;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords.Dtos;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInOutRecords;

using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentInfos;
using Microsoft.AspNetCore.Authorization;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

public class EquipmentInOutRecordAppService : CrudAppService<
    EquipmentInOutRecord, //The EquipmentInOutRecord entity
    EquipmentInOutRecordDto, //Used to show EquipmentInOutRecord
    Guid, //Primary key of the EquipmentInOutRecord entity
    EquipmentInOutRecordGetListInput, //Used for paging/sorting
    CreateEquipmentInOutRecordDto, //Used to create
    UpdateEquipmentInOutRecordDto>, IEquipmentInOutRecordAppService //Used to update
{
    private readonly IEquipmentInOutRecordRepository _repository;

    readonly IEquipmentInfoRepository _equipmentInfoRepository;

    /// <summary>
    /// Reading a single record and listing records check the same policy, so any user who may view
    /// equipment info may view these records.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "EquipmentManagement.EquipmentInfo";
    protected override string GetListPolicyName { get; set; } = "EquipmentManagement.EquipmentInfo";
    protected override string CreatePolicyName { get; set; } = "EquipmentManagement.EquipmentInfo.Create";
    protected override string UpdatePolicyName { get; set; } = "EquipmentManagement.EquipmentInfo.Update";
    protected override string DeletePolicyName { get; set; } = "EquipmentManagement.EquipmentInfo.Delete";

    public EquipmentInOutRecordAppService(
        IEquipmentInOutRecordRepository repository,
        IEquipmentInfoRepository equipmentInfoRepository
        )
        : base(repository)
    {
        _repository = repository;

        _equipmentInfoRepository = equipmentInfoRepository;
    }

    protected override async Task<IQueryable<EquipmentInOutRecord>> CreateFilteredQueryAsync(EquipmentInOutRecordGetListInput input)
    {
        // The equipment filter applies only when EquipmentInfoId is set; with no id, the query
        // keeps every record the base query returns.
        return (await base.CreateFilteredQueryAsync(input))
            .WhereIf(input.EquipmentInfoId.HasValue, x => x.EquipmentInfoId == input.EquipmentInfoId)
            .OrderBy(x => x.CreationTime);
    }

    public virtual async Task<ListResultDto<EquipmentInOutRecordDto>> GetAllListAsync()
    {
        // Unlike the paged list, this skips filtering and paging and returns every record, but it
        // still needs the list permission.
        await CheckGetListPolicyAsync();

        var list = await _repository.GetListAsync();

        return new ListResultDto<EquipmentInOutRecordDto>
        (
            ObjectMapper.Map<List<EquipmentInOutRecord>, List<EquipmentInOutRecordDto>>(list)
        );
    }

    public virtual async Task CreateInOutRecords(CreateInOutRecordsDto createInOutRecordsDto)
    {
        await CheckCreatePolicyAsync();

        var equipmentInOutRecords = new List<EquipmentInOutRecord>();

        var equipmentInfos = new List<EquipmentInfo>();

        // A null EquipmentInfoIds throws here. Because insertion waits until after the loop, an
        // unknown id makes GetAsync throw before any record is inserted.
        foreach (var equipmentInfoId in createInOutRecordsDto.EquipmentInfoIds)
        {
            var equipmentInfo = await _equipmentInfoRepository.GetAsync(equipmentInfoId);
            equipmentInfo.CurrentInOutState = createInOutRecordsDto.InOutState;

            // Only the field that matches the direction is overwritten, so an Out movement leaves
            // the previous InTime in place.
            if (createInOutRecordsDto.InOutState == InOutState.In)
            {
                equipmentInfo.InTime = createInOutRecordsDto.InOrOutTime;
            }
            else
            {
                equipmentInfo.OutTime = createInOutRecordsDto.InOrOutTime;
            }

            equipmentInfos.Add(equipmentInfo);



            var entity = new EquipmentInOutRecord
            {
                EquipmentInfoId = equipmentInfoId,
                InOutState = createInOutRecordsDto.InOutState,
                InOrOutTime = createInOutRecordsDto.InOrOutTime,

            };

            // ABP fills the tenant id here only when the entity is multi-tenant and a current
            // tenant exists.
            TryToSetTenantId(entity);

            equipmentInOutRecords.Add(entity);
        }

        // Each id yields one record, so three ids produce three records that share the same state
        // and time.
        await _repository.InsertManyAsync(equipmentInOutRecords);
    }
}
