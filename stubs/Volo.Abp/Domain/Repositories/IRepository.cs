// Stand-in for ABP's IRepository: the members this project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories;

public interface IRepository<TEntity, TKey> where TEntity : Entity<TKey>
{
    Task<IQueryable<TEntity>> GetQueryableAsync();

    /// <summary>
    /// ABP's version also takes includeDetails and a CancellationToken; this stub takes neither.
    /// </summary>
    Task<List<TEntity>> GetListAsync();

    Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate);

    Task<TEntity> GetAsync(TKey id);

    Task<TEntity> FindAsync(TKey id);

    Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false);

    Task InsertManyAsync(IEnumerable<TEntity> entities, bool autoSave = false);

    Task<TEntity> UpdateAsync(TEntity entity, bool autoSave = false);

    Task DeleteAsync(TKey id, bool autoSave = false);
}
