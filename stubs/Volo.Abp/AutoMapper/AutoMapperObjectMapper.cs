// Stand-in for ABP's AutoMapper object mapper: AutoMapper built from the profiles of the added
// assemblies, its configuration asserted valid when a module asked for validation.
using AutoMapper;
using Microsoft.Extensions.Options;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.AutoMapper;

public class AutoMapperObjectMapper : IObjectMapper
{
    private readonly IMapper _mapper;

    public AutoMapperObjectMapper(IOptions<AbpAutoMapperOptions> options)
    {
        var configuration = new MapperConfiguration(x => x.AddMaps(options.Value.Assemblies));
        if (options.Value.Validate)
        {
            configuration.AssertConfigurationIsValid();
        }

        _mapper = configuration.CreateMapper();
    }

    public TDestination Map<TSource, TDestination>(TSource source)
    {
        return _mapper.Map<TSource, TDestination>(source);
    }

    public TDestination Map<TSource, TDestination>(TSource source, TDestination destination)
    {
        return _mapper.Map(source, destination);
    }
}
