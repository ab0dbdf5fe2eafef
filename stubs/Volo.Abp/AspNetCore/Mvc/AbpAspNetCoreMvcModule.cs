// Stand-in for ABP's AbpAspNetCoreMvcModule: serves the loaded modules' controllers and their
// application services as controllers on ABP's auto API routes, and grants every policy.
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc;

public class AbpAspNetCoreMvcModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Every policy name, permission or not, gets the grant-all policy here, whereas ABP's
        // provider turns a permission name into a check of the current user's grants.
        context.Services.AddSingleton<IAuthorizationPolicyProvider, GrantAllAuthorizationPolicyProvider>();
        context.Services
            .AddControllers(options =>
            {
                options.Conventions.Add(new AbpAppServiceConvention());
                options.Filters.Add(new AbpExceptionFilter());
            })
            .ConfigureApplicationPartManager(manager =>
            {
                foreach (var assembly in context.Modules.Select(x => x.Assembly).Distinct()
                             .Where(x => manager.ApplicationParts.OfType<AssemblyPart>().All(part => part.Assembly != x)))
                {
                    manager.ApplicationParts.Add(new AssemblyPart(assembly));
                }

                manager.FeatureProviders.Add(new AbpAppServiceControllerFeatureProvider());
            })
            .AddControllersAsServices();
    }
}
