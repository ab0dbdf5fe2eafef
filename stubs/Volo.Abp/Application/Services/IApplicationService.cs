// Stand-in for ABP's IApplicationService: registered by convention and served over HTTP.
namespace Volo.Abp.Application.Services;

public interface IApplicationService
{
}
