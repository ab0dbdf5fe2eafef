/*
 * Provides category CRUD. The inherited CrudAppService supplies get, list, create, update and
 * delete, and gates each one by the policy names below. This class narrows list queries by name
 * and adds an unpaged list of all categories. Entities become EquipmentCategoryDto through the
 * object mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentCategorys.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentCategorys;

/// <summary>
/// 设备分类应用服务
/// </summary>
public class EquipmentCategoryAppService : CrudAppService<EquipmentCategory, EquipmentCategoryDto, Guid, EquipmentCategoryGetListInput,
    CreateEquipmentCategoryDto, UpdateEquipmentCategoryDto>, IEquipmentCategoryAppService
{
    /// <summary>
    /// This is the same repository instance that is passed to the base class; GetAllListAsync reads
    /// through it.
    /// </summary>
    private readonly IEquipmentCategoryRepository _repository;

    /// <summary>
    /// Both read operations share one policy, while each write operation has its own; a null name
    /// would skip the check.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "EquipmentManagement.EquipmentCategory";
    protected override string GetListPolicyName { get; set; } = "EquipmentManagement.EquipmentCategory";
    protected override string CreatePolicyName { get; set; } = "EquipmentManagement.EquipmentCategory.Create";
    protected override string UpdatePolicyName { get; set; } = "EquipmentManagement.EquipmentCategory.Update";
    protected override string DeletePolicyName { get; set; } = "EquipmentManagement.EquipmentCategory.Delete";

    public EquipmentCategoryAppService(IEquipmentCategoryRepository repository) : base(repository)
    {
        _repository = repository;
    }

    /// <summary>
    /// Adds a substring filter on Name only when input.Name has non-whitespace text. For example,
    /// Name "pump" matches a category named "Water pump 2", while an empty or whitespace Name
    /// leaves every category in the query. The base GetListAsync applies sorting and paging after
    /// this filter.
    /// </summary>
    protected override async Task<IQueryable<EquipmentCategory>> CreateFilteredQueryAsync(
        EquipmentCategoryGetListInput input)
    {
        return (await base.CreateFilteredQueryAsync(input))
            .WhereIf(!input.Name.IsNullOrWhiteSpace(), x => x.Name.Contains(input.Name));
    }

    /// <summary>
    /// Loads the whole category table through the repository and ignores paging, sorting and the
    /// name filter; an empty table gives an empty Items list.
    /// </summary>
    public virtual async Task<ListResultDto<EquipmentCategoryDto>> GetAllListAsync()
    {
        var categories = await _repository.GetListAsync();

        return new ListResultDto<EquipmentCategoryDto>(ObjectMapper.Map<List<EquipmentCategory>, List<EquipmentCategoryDto>>(categories));
    }
}
