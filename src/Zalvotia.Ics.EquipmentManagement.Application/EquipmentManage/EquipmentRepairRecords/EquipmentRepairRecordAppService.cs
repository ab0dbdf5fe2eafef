/*
 * Serves create, read, update, delete and list operations for equipment repair records on top of
 * the framework's generic CRUD service. The overrides plug into the base pipeline: list queries
 * can be narrowed to one equipment item, file models are copied onto the entity on create and
 * update and read back onto the output DTO, and each operation checks an equipment info
 * permission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentRepairRecords.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentRepairRecords;

public class EquipmentRepairRecordAppService :
    CrudAppService<EquipmentRepairRecord, EquipmentRepairRecordDto, Guid, EquipmentRepairRecordGetListInput,
        CreateEquipmentRepairRecordDto, UpdateEquipmentRepairRecordDto>,
    IEquipmentRepairRecordAppService
{
    private readonly IEquipmentRepairRecordRepository _repository;

    public EquipmentRepairRecordAppService(IEquipmentRepairRecordRepository repository) : base(repository)
    {
        _repository = repository;
    }

    protected override async Task<IQueryable<EquipmentRepairRecord>> CreateFilteredQueryAsync(
        EquipmentRepairRecordGetListInput input)
    {
        var query = await base.CreateFilteredQueryAsync(input);
        // An empty Guid applies no equipment filter; any other id keeps only that equipment's
        // records.
        return query.WhereIf(!input.EquipmentInfoId.Equals(Guid.Empty), x => x.EquipmentInfoId == input.EquipmentInfoId);
    }

    protected override async Task<EquipmentRepairRecord> MapToEntityAsync(CreateEquipmentRepairRecordDto createInput)
    {
        var entity = await base.MapToEntityAsync(createInput);
        // File models go through the entity's own setter after the base mapping has built the
        // entity.
        entity.SetFileModels(createInput.FileModels);
        return entity;
    }

    protected override async Task MapToEntityAsync(UpdateEquipmentRepairRecordDto updateInput,
        EquipmentRepairRecord entity)
    {
        // File models are set before the base mapping copies the other update fields.
        entity.SetFileModels(updateInput.FileModels);
        await base.MapToEntityAsync(updateInput, entity);
    }

    protected override async Task<EquipmentRepairRecordDto> MapToGetOutputDtoAsync(EquipmentRepairRecord entity)
    {
        var output = await base.MapToGetOutputDtoAsync(entity);
        // FileModels on the output are filled from the entity's GetFileModels after the base
        // mapping.
        output.FileModels = entity.GetFileModels();
        return output;
    }

    /// <summary>
    /// Repair records reuse the equipment info permission names for all five operations.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "EquipmentManagement.EquipmentInfo";
    protected override string GetListPolicyName { get; set; } = "EquipmentManagement.EquipmentInfo";
    protected override string CreatePolicyName { get; set; } = "EquipmentManagement.EquipmentInfo.Create";
    protected override string UpdatePolicyName { get; set; } = "EquipmentManagement.EquipmentInfo.Update";
    protected override string DeletePolicyName { get; set; } = "EquipmentManagement.EquipmentInfo.Delete";


    public virtual async Task<ListResultDto<EquipmentRepairRecordDto>> GetAllListAsync()
    {
        await CheckGetListPolicyAsync();
        // Loads every repair record without paging, sorting or the equipment filter.
        var list = await _repository.GetListAsync();
        var dtos = ObjectMapper.Map<List<EquipmentRepairRecord>, List<EquipmentRepairRecordDto>>(list);
        return new ListResultDto<EquipmentRepairRecordDto>(dtos);
    }
}
