/*
 * Serves create, read, update, delete and list operations for equipment name records, each guarded
 * by a permission policy. Paged listing first narrows records with the optional filters in
 * CreateFilteredQueryAsync. It then joins each record to its equipment category so the returned
 * items carry the category name. GetAllListAsync returns an unpaged list, optionally limited to
 * one category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentCategorys;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames.Dtos;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames;
using Zalvotia.Ics.StaffManagement.StaffInfos;
using Volo.Abp.Application.Dtos;
using Microsoft.AspNetCore.Authorization;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentNames;

public class EquipmentNameAppService : CrudAppService<EquipmentName, EquipmentNameDto, Guid, EquipmentNameGetListInput, CreateEquipmentNameDto, UpdateEquipmentNameDto>,
    IEquipmentNameAppService
{
    private readonly IEquipmentNameRepository _repository;
    private readonly IEquipmentCategoryRepository _equipmentCategoryRepository;

    public EquipmentNameAppService(IEquipmentNameRepository repository,
        IEquipmentCategoryRepository equipmentCategoryRepository)
        : base(repository)
    {
        _repository = repository;
        this._equipmentCategoryRepository = equipmentCategoryRepository;
    }

    /// <summary>
    /// Reading a single record and listing share the base policy, while create, update and delete
    /// each require their own narrower policy.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "EquipmentManagement.EquipmentName";
    protected override string GetListPolicyName { get; set; } = "EquipmentManagement.EquipmentName";
    protected override string CreatePolicyName { get; set; } = "EquipmentManagement.EquipmentName.Create";
    protected override string UpdatePolicyName { get; set; } = "EquipmentManagement.EquipmentName.Update";
    protected override string DeletePolicyName { get; set; } = "EquipmentManagement.EquipmentName.Delete";

    public override async Task<PagedResultDto<EquipmentNameDto>> GetListAsync(EquipmentNameGetListInput input)
    {
        await CheckGetListPolicyAsync();

        var query = await CreateFilteredQueryAsync(input);
        // This is an inner join, so a name whose EquipmentCategoryId matches no category row is
        // left out of both the count and the page.
        var queryAble = from equipmentName in query
                        join equipmentCategory in await _equipmentCategoryRepository.GetQueryableAsync() on equipmentName.EquipmentCategoryId equals
                            equipmentCategory.Id
                        select new { equipmentName, equipmentCategory };

        // Counted before ordering and paging, so totalCount is the whole filtered total rather
        // than the size of the returned page.
        var totalCount = await AsyncExecuter.CountAsync(queryAble);
        // The sort string is applied with dynamic LINQ to the anonymous join type, so property
        // paths must start with equipmentName or equipmentCategory. Without a sort string, results
        // are ordered by number ascending.
        queryAble = queryAble
            .OrderBy(input.Sorting ?? "equipmentName.no asc")
            .PageBy(input);
        var queryResult = await AsyncExecuter.ToListAsync(queryAble);

        var equipmentNameDtos = new List<EquipmentNameDto>();

        foreach (var item in queryResult)
        {
            var dto = await MapToGetListOutputDtoAsync(item.equipmentName);
            // The category name comes from the joined category row and is set after mapping.
            dto.EquipmentCategoryName = item.equipmentCategory.Name;
            equipmentNameDtos.Add(dto);
        }

        return new PagedResultDto<EquipmentNameDto>(
            totalCount,
            equipmentNameDtos
        );
    }

    protected override async Task<IQueryable<EquipmentName>> CreateFilteredQueryAsync(
        EquipmentNameGetListInput input)
    {
        var query = await base.CreateFilteredQueryAsync(input);
        // Each condition is added only when its input is supplied, and Name and No match as
        // substrings. For example, No "12" matches "A123".
        return query
            .WhereIf(input.EquipmentCategoryId.HasValue, x => x.EquipmentCategoryId == input.EquipmentCategoryId)
            .WhereIf(!input.Name.IsNullOrWhiteSpace(), x => x.Name.Contains(input.Name))
            .WhereIf(!input.No.IsNullOrWhiteSpace(), x => x.No.Contains(input.No))
            ;
    }

    /// <summary>
    /// No paging or sorting is applied. A null category id returns every record.
    /// </summary>
    public virtual async Task<ListResultDto<EquipmentNameDto>> GetAllListAsync(Guid? equipmentCategoryId)
    {
        List<EquipmentName> equipmentNames;

        if (equipmentCategoryId.HasValue)
        {
            equipmentNames = await _repository.GetListAsync(p => p.EquipmentCategoryId==equipmentCategoryId);
        }
        else
        {
            equipmentNames = await _repository.GetListAsync();
                
        }
        return new ListResultDto<EquipmentNameDto>(
            ObjectMapper.Map<List<EquipmentName>, List<EquipmentNameDto>>(equipmentNames)
        );
    }
}
