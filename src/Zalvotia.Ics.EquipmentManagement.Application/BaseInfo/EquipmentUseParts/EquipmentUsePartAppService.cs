/*
 * Exposes create, read, update, delete and paged listing of equipment use parts through ABP's
 * CrudAppService, which maps entities to EquipmentUsePartDto and takes
 * CreateUpdateEquipmentUsePartDto for both create and update. Paged list requests pass through
 * CreateFilteredQueryAsync, which narrows the base query by optional name and number fragments.
 * GetAllListAsync bypasses paging and filtering and returns every record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentUseParts.Dtos;
using Microsoft.AspNetCore.Authorization;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.BlobStoring;
using Volo.Abp.ObjectMapping;

namespace Zalvotia.Ics.EquipmentManagement.BaseInfo.EquipmentUseParts;

/// <summary>
/// 设备使用部位应用服务
/// </summary>
public class EquipmentUsePartAppService:CrudAppService<EquipmentUsePart,EquipmentUsePartDto,System.Guid,EquipmentUsePartGetListInput,
    CreateUpdateEquipmentUsePartDto,CreateUpdateEquipmentUsePartDto>,IEquipmentUsePartAppService
{
    private readonly IEquipmentUsePartRepository _repository;

    /// <summary>
    /// Reading one item and reading the list share the base permission, while create, update and
    /// delete each require their own suffixed permission, which the base class checks before the
    /// operation runs.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "EquipmentManagement.EquipmentUsePart";
    protected override string GetListPolicyName { get; set; } = "EquipmentManagement.EquipmentUsePart";
    protected override string CreatePolicyName { get; set; } = "EquipmentManagement.EquipmentUsePart.Create";
    protected override string UpdatePolicyName { get; set; } = "EquipmentManagement.EquipmentUsePart.Update";
    protected override string DeletePolicyName { get; set; } = "EquipmentManagement.EquipmentUsePart.Delete";

    public EquipmentUsePartAppService(IEquipmentUsePartRepository repository) : base(repository)
    {
        _repository = repository;
    }

    /// <summary>
    /// 创建查询筛选
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    protected override async Task<IQueryable<EquipmentUsePart>> CreateFilteredQueryAsync(
        EquipmentUsePartGetListInput input)
    {
        // Each WhereIf adds its Contains filter only when that input is not blank. For example,
        // Name "pump" with an empty No gives a single name-substring filter, and two blank inputs
        // return the base query unchanged.
        return (await base.CreateFilteredQueryAsync(input))
            .WhereIf(!input.Name.IsNullOrWhiteSpace(), x => x.Name.Contains(input.Name))
            .WhereIf(!input.No.IsNullOrWhiteSpace(), x => x.No.Contains(input.No));
    }

    /// <summary>
    /// 获取所有列表的查询
    /// </summary>
    /// <returns></returns>
    public virtual async Task<ListResultDto<EquipmentUsePartDto>> GetAllListAsync()
    {
        // Loads the whole table with no filter or paging, so the result grows with the data.
        var list = await _repository.GetListAsync();

        return new ListResultDto<EquipmentUsePartDto>(ObjectMapper.Map<List<EquipmentUsePart>, List<EquipmentUsePartDto>>(list));
    }
}
