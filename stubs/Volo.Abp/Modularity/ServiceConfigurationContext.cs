// Stand-in for ABP's ServiceConfigurationContext: the services, and the modules loaded in order.
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;

namespace Volo.Abp.Modularity;

public class ServiceConfigurationContext
{
    public IServiceCollection Services { get; }

    public IReadOnlyList<Type> Modules { get; }

    public ServiceConfigurationContext(IServiceCollection services, IReadOnlyList<Type> modules)
    {
        Services = services;
        Modules = modules;
    }
}
