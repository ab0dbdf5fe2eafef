// Stand-in for ABP's ListResultDto: a list of items.
using System.Collections.Generic;

namespace Volo.Abp.Application.Dtos;

public class ListResultDto<T>
{
    public IReadOnlyList<T> Items { get; set; }

    public ListResultDto(IReadOnlyList<T> items)
    {
        Items = items;
    }
}
