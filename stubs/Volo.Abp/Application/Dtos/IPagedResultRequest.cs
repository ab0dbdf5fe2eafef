// Stand-in for ABP's IPagedResultRequest: what PageBy reads.
namespace Volo.Abp.Application.Dtos;

public interface IPagedResultRequest
{
    int SkipCount { get; set; }

    int MaxResultCount { get; set; }
}
