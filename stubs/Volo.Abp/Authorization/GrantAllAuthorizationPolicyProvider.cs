// Stand-in for ABP's permission system: there is no identity or permission server here, so every
// policy name passes through this provider and is granted, to everyone.
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;

namespace Volo.Abp.Authorization;

public class GrantAllAuthorizationPolicyProvider : IAuthorizationPolicyProvider
{
    private static readonly AuthorizationPolicy GrantAll = new AuthorizationPolicyBuilder().RequireAssertion(_ => true).Build();

    public Task<AuthorizationPolicy> GetPolicyAsync(string policyName)
    {
        return Task.FromResult(GrantAll);
    }

    public Task<AuthorizationPolicy> GetDefaultPolicyAsync()
    {
        return Task.FromResult(GrantAll);
    }

    public Task<AuthorizationPolicy> GetFallbackPolicyAsync()
    {
        return Task.FromResult<AuthorizationPolicy>(null);
    }
}
