// Stand-in for ABP's AddAutoMapperObjectMapper: one AutoMapper object mapper for the whole application.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.AutoMapper;

public static class AbpAutoMapperServiceCollectionExtensions
{
    public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services)
    {
        services.TryAddSingleton<IObjectMapper, AutoMapperObjectMapper>();
        return services;
    }
}
