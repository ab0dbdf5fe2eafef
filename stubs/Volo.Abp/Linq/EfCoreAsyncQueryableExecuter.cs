// Stand-in for ABP's async queryable executer: the queries here are EF Core's, so EF Core runs them.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Linq;

public class EfCoreAsyncQueryableExecuter : IAsyncQueryableExecuter, ITransientDependency
{
    public Task<int> CountAsync<T>(IQueryable<T> queryable)
    {
        return queryable.CountAsync();
    }

    public Task<List<T>> ToListAsync<T>(IQueryable<T> queryable)
    {
        return queryable.ToListAsync();
    }
}
