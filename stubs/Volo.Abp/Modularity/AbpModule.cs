// Stand-in for ABP's AbpModule: the loader creates each module and calls ConfigureServices.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace Volo.Abp.Modularity;

public abstract class AbpModule
{
    internal ServiceConfigurationContext ServiceConfigurationContext { get; set; }

    public virtual void ConfigureServices(ServiceConfigurationContext context)
    {
    }

    protected void Configure<TOptions>(Action<TOptions> configureOptions) where TOptions : class
    {
        ServiceConfigurationContext.Services.Configure(configureOptions);
    }
}
