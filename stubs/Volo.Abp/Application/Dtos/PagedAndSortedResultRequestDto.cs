// Stand-in for ABP's PagedAndSortedResultRequestDto: a list request's sorting and page.
namespace Volo.Abp.Application.Dtos;

public class PagedAndSortedResultRequestDto : IPagedResultRequest
{
    public string Sorting { get; set; }

    public int SkipCount { get; set; }

    public int MaxResultCount { get; set; } = 10;
}
