// Stand-in for ABP's IAsyncQueryableExecuter: runs a query asynchronously.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Volo.Abp.Linq;

public interface IAsyncQueryableExecuter
{
    Task<int> CountAsync<T>(IQueryable<T> queryable);

    Task<List<T>> ToListAsync<T>(IQueryable<T> queryable);
}
