// Stand-in for ABP's PagedResultDto: one page of items and the count of all that matched.
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Volo.Abp.Application.Dtos;

public class PagedResultDto<T> : ListResultDto<T>
{
    [JsonPropertyOrder(-1)]
    public long TotalCount { get; set; }

    public PagedResultDto(long totalCount, IReadOnlyList<T> items) : base(items)
    {
        TotalCount = totalCount;
    }
}
