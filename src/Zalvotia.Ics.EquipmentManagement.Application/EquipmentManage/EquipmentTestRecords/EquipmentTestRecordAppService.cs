/*
 * Exposes create, read, update, delete and list operations for equipment test records on top of
 * the framework's generic CRUD service. Create and update copy the request's file models onto the
 * entity, and single-record output reads them back. Paged lists can be narrowed to one equipment
 * item, and a separate call returns every record unpaged.
 */
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords;
using Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords.Dtos;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.EquipmentManagement.EquipmentManage.EquipmentTestRecords
{
    public class EquipmentTestRecordAppService : CrudAppService<EquipmentTestRecord, EquipmentTestRecordDto, Guid, EquipmentTestRecordGetListInput, CreateEquipmentTestRecordDto, UpdateEquipmentTestRecordDto>, IEquipmentTestRecordAppService
    {
        /// <summary>
        /// Kept as the specific repository type so that GetAllListAsync can call it directly.
        /// </summary>
        private readonly IEquipmentTestRecordRepository _repository;

        public EquipmentTestRecordAppService(IEquipmentTestRecordRepository repository): base(repository)
        {
            this._repository = repository;
        }

        protected override async Task<IQueryable<EquipmentTestRecord>> CreateFilteredQueryAsync(EquipmentTestRecordGetListInput input)
        {
            var query = await base.CreateFilteredQueryAsync(input);
            // WhereIf adds the condition only when EquipmentInfoId is set, so a null id leaves the
            // query unfiltered.
            return query
                .WhereIf(
                   input.EquipmentInfoId.HasValue,x => x.EquipmentInfoId == input.EquipmentInfoId
                );

        }
        protected async override Task<EquipmentTestRecord> MapToEntityAsync(CreateEquipmentTestRecordDto createInput)
        {
            var record= await base.MapToEntityAsync(createInput);
            // File models are attached after the base mapper has built the entity from the DTO.
            record.SetFileModels(createInput.FileModels);
            return record;
        }
        protected override async Task MapToEntityAsync(UpdateEquipmentTestRecordDto updateInput, EquipmentTestRecord entity)
        {
            // Here the file models are set first, and then the base mapper copies the remaining
            // DTO properties.
            entity.SetFileModels(updateInput.FileModels);
            await base.MapToEntityAsync(updateInput, entity);
        }
        protected async override Task<EquipmentTestRecordDto> MapToGetOutputDtoAsync(EquipmentTestRecord entity)
        {
            var dto = await base.MapToGetOutputDtoAsync(entity);
            dto.FileModels = entity.GetFileModels();
            return dto;
        }
        public async virtual Task<ListResultDto<EquipmentTestRecordDto>> GetAllListAsync()
        {
            // Applies the same permission check as the paged list before anything is loaded.
            await CheckGetListPolicyAsync();
            // Loads all records with no filter or paging.
            var list = await _repository.GetListAsync();
            return new ListResultDto<EquipmentTestRecordDto>(
               ObjectMapper.Map<List<EquipmentTestRecord>, List<EquipmentTestRecordDto>>(list)
            );
        }
    }
}
