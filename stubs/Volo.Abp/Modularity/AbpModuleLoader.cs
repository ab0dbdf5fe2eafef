// Stand-in for ABP's module system: walks [DependsOn] from the startup module, registers each module
// assembly's services by convention, then calls each module's ConfigureServices, dependencies first.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Services;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Modularity;

public static class AbpModuleLoader
{
    public static IServiceCollection AddApplication<TStartupModule>(this IServiceCollection services)
        where TStartupModule : AbpModule
    {
        var modules = new List<Type>();
        AddWithDependencies(typeof(TStartupModule), modules);
        var context = new ServiceConfigurationContext(services, modules);

        foreach (var assembly in modules.Select(module => module.Assembly).Distinct())
        {
            RegisterByConvention(services, assembly);
        }

        foreach (var moduleType in modules)
        {
            var module = (AbpModule)Activator.CreateInstance(moduleType);
            module.ServiceConfigurationContext = context;
            // This stub calls only ConfigureServices. ABP also runs every module's
            // PreConfigureServices before this phase and PostConfigureServices after it.
            module.ConfigureServices(context);
        }

        return services;
    }

    private static void AddWithDependencies(Type moduleType, List<Type> modules)
    {
        if (modules.Contains(moduleType))
        {
            return;
        }

        foreach (var dependency in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(x => x.DependedTypes))
        {
            AddWithDependencies(dependency, modules);
        }

        modules.Add(moduleType);
    }

    /* A class implementing ITransientDependency or IApplicationService is registered as itself and as its
     * interfaces; an application service gets the service provider that its ObjectMapper and the rest read. */
    private static void RegisterByConvention(IServiceCollection services, Assembly assembly)
    {
        var types = assembly.GetTypes().Where(type => type.IsClass && !type.IsAbstract && !type.IsGenericTypeDefinition &&
            (typeof(ITransientDependency).IsAssignableFrom(type) || typeof(IApplicationService).IsAssignableFrom(type)));

        foreach (var type in types)
        {
            services.AddTransient(type, provider =>
            {
                var service = ActivatorUtilities.CreateInstance(provider, type);
                if (service is ApplicationService applicationService)
                {
                    applicationService.ServiceProvider = provider;
                }

                return service;
            });

            // This stub exposes every interface except the two markers. By default, ABP exposes
            // only interfaces whose names, without the leading I, end the class name.
            foreach (var serviceInterface in type.GetInterfaces()
                         .Where(x => x != typeof(ITransientDependency) && x != typeof(IApplicationService)))
            {
                services.AddTransient(serviceInterface, provider => provider.GetRequiredService(type));
            }
        }
    }
}
