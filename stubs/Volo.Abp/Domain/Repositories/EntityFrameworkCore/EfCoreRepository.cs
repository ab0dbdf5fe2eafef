// Stand-in for ABP's EfCoreRepository. There is no unit of work here: every write saves all the changes
// that the request's DbContext tracks, whatever autoSave says.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Auditing;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>, ITransientDependency
    where TDbContext : DbContext
    where TEntity : Entity<TKey>
{
    protected TDbContext DbContext { get; }

    protected DbSet<TEntity> DbSet => DbContext.Set<TEntity>();

    public EfCoreRepository(TDbContext dbContext)
    {
        DbContext = dbContext;
    }

    public Task<IQueryable<TEntity>> GetQueryableAsync()
    {
        return Task.FromResult<IQueryable<TEntity>>(DbSet);
    }

    public Task<List<TEntity>> GetListAsync()
    {
        return DbSet.ToListAsync();
    }

    public Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate)
    {
        return DbSet.Where(predicate).ToListAsync();
    }

    public async Task<TEntity> GetAsync(TKey id)
    {
        return await FindAsync(id) ?? throw new EntityNotFoundException(typeof(TEntity), id);
    }

    public async Task<TEntity> FindAsync(TKey id)
    {
        return await DbSet.FindAsync(id);
    }

    public async Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false)
    {
        await InsertManyAsync(new[] { entity });
        return entity;
    }

    public async Task InsertManyAsync(IEnumerable<TEntity> entities, bool autoSave = false)
    {
        foreach (var entity in entities)
        {
            if (entity is IHasCreationTime hasCreationTime)
            {
                // Only inserts made through this repository get CreationTime, from DateTime.Now;
                // in ABP the DbContext sets it when saving, from its clock service.
                hasCreationTime.CreationTime = DateTime.Now;
            }

            DbSet.Add(entity);
        }

        await DbContext.SaveChangesAsync();
    }

    public async Task<TEntity> UpdateAsync(TEntity entity, bool autoSave = false)
    {
        DbSet.Update(entity);
        await DbContext.SaveChangesAsync();
        return entity;
    }

    public async Task DeleteAsync(TKey id, bool autoSave = false)
    {
        var entity = await FindAsync(id);
        if (entity != null)
        {
            DbSet.Remove(entity);
            await DbContext.SaveChangesAsync();
        }
    }
}
