// Stand-in for ABP's CrudAppService: get, filtered/sorted/paged list, create, update and delete of one
// entity through its repository, mapped by the object mapper.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.Application.Services;

public abstract class CrudAppService<TEntity, TGetOutputDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
    : ApplicationService
    where TEntity : Entity<TKey>
{
    protected IRepository<TEntity, TKey> Repository { get; }

    protected virtual string GetPolicyName { get; set; }
    protected virtual string GetListPolicyName { get; set; }
    protected virtual string CreatePolicyName { get; set; }
    protected virtual string UpdatePolicyName { get; set; }
    protected virtual string DeletePolicyName { get; set; }

    protected CrudAppService(IRepository<TEntity, TKey> repository)
    {
        Repository = repository;
    }

    public virtual async Task<TGetOutputDto> GetAsync(TKey id)
    {
        await CheckGetPolicyAsync();
        return await MapToGetOutputDtoAsync(await GetEntityByIdAsync(id));
    }

    public virtual async Task<PagedResultDto<TGetOutputDto>> GetListAsync(TGetListInput input)
    {
        await CheckGetListPolicyAsync();

        var query = await CreateFilteredQueryAsync(input);
        var totalCount = await AsyncExecuter.CountAsync(query);

        // This stub sorts and pages only when the input is a PagedAndSortedResultRequestDto. ABP
        // tests for ISortedResultRequest and IPagedResultRequest separately, so it also sorts or
        // pages other inputs that implement just one of them.
        if (input is PagedAndSortedResultRequestDto request)
        {
            if (!request.Sorting.IsNullOrWhiteSpace())
            {
                query = query.OrderBy(request.Sorting);
            }
            else if (!typeof(IOrderedQueryable<TEntity>).IsAssignableFrom(query.Expression.Type))
            {
                query = query.OrderBy(x => x.Id);
            }

            query = query.PageBy(request);
        }

        var dtos = new List<TGetOutputDto>();
        foreach (var entity in await AsyncExecuter.ToListAsync(query))
        {
            dtos.Add(await MapToGetListOutputDtoAsync(entity));
        }

        return new PagedResultDto<TGetOutputDto>(totalCount, dtos);
    }

    public virtual async Task<TGetOutputDto> CreateAsync(TCreateInput input)
    {
        await CheckCreatePolicyAsync();

        var entity = await MapToEntityAsync(input);
        TryToSetTenantId(entity);
        await Repository.InsertAsync(entity, autoSave: true);

        return await MapToGetOutputDtoAsync(entity);
    }

    public virtual async Task<TGetOutputDto> UpdateAsync(TKey id, TUpdateInput input)
    {
        await CheckUpdatePolicyAsync();

        var entity = await GetEntityByIdAsync(id);
        await MapToEntityAsync(input, entity);
        await Repository.UpdateAsync(entity, autoSave: true);

        return await MapToGetOutputDtoAsync(entity);
    }

    public virtual async Task DeleteAsync(TKey id)
    {
        await CheckDeletePolicyAsync();
        await Repository.DeleteAsync(id);
    }

    protected virtual Task<IQueryable<TEntity>> CreateFilteredQueryAsync(TGetListInput input)
    {
        return Repository.GetQueryableAsync();
    }

    protected virtual Task<TEntity> GetEntityByIdAsync(TKey id)
    {
        return Repository.GetAsync(id);
    }

    /* The new entity gets its Guid Id here, before it is inserted. */
    protected virtual Task<TEntity> MapToEntityAsync(TCreateInput createInput)
    {
        var entity = ObjectMapper.Map<TCreateInput, TEntity>(createInput);
        if (entity.Id is Guid)
        {
            // This stub overwrites any Guid Id with Guid.NewGuid(), even one the mapper filled in.
            // ABP sets the Id from its GuidGenerator only when the Id is Guid.Empty.
            entity.Id = (TKey)(object)Guid.NewGuid();
        }

        return Task.FromResult(entity);
    }

    protected virtual Task MapToEntityAsync(TUpdateInput updateInput, TEntity entity)
    {
        ObjectMapper.Map(updateInput, entity);
        return Task.CompletedTask;
    }

    protected virtual Task<TGetOutputDto> MapToGetOutputDtoAsync(TEntity entity)
    {
        return Task.FromResult(ObjectMapper.Map<TEntity, TGetOutputDto>(entity));
    }

    protected virtual Task<TGetOutputDto> MapToGetListOutputDtoAsync(TEntity entity)
    {
        return MapToGetOutputDtoAsync(entity);
    }

    /* The host is single-tenant. */
    protected virtual void TryToSetTenantId(TEntity entity)
    {
    }

    protected virtual Task CheckGetPolicyAsync() => CheckPolicyAsync(GetPolicyName);
    protected virtual Task CheckGetListPolicyAsync() => CheckPolicyAsync(GetListPolicyName);
    protected virtual Task CheckCreatePolicyAsync() => CheckPolicyAsync(CreatePolicyName);
    protected virtual Task CheckUpdatePolicyAsync() => CheckPolicyAsync(UpdatePolicyName);
    protected virtual Task CheckDeletePolicyAsync() => CheckPolicyAsync(DeletePolicyName);
}
