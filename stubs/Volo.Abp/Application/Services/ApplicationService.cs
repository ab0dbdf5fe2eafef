// Stand-in for ABP's ApplicationService: the object mapper, async executer and authorization come from
// the service provider that the module loader hands to each application service.
using System;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Linq;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.Application.Services;

public abstract class ApplicationService : IApplicationService
{
    public IServiceProvider ServiceProvider { get; set; }

    protected Type LocalizationResource { get; set; }

    protected Type ObjectMapperContext { get; set; }

    protected IObjectMapper ObjectMapper => ServiceProvider.GetRequiredService<IObjectMapper>();

    protected IAsyncQueryableExecuter AsyncExecuter => ServiceProvider.GetRequiredService<IAsyncQueryableExecuter>();

    protected IAuthorizationService AuthorizationService => ServiceProvider.GetRequiredService<IAuthorizationService>();

    protected async Task CheckPolicyAsync(string policyName)
    {
        if (policyName == null)
        {
            return;
        }

        // This stub authorizes an empty, unauthenticated principal and throws
        // UnauthorizedAccessException, whereas ABP checks the current user and throws
        // AbpAuthorizationException.
        var result = await AuthorizationService.AuthorizeAsync(new ClaimsPrincipal(new ClaimsIdentity()), policyName);
        if (!result.Succeeded)
        {
            throw new UnauthorizedAccessException(policyName);
        }
    }
}
