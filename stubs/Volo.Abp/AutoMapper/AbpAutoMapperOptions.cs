// Stand-in for ABP's AbpAutoMapperOptions: the assemblies whose profiles the object mapper loads.
using System.Collections.Generic;
using System.Reflection;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperOptions
{
    public List<Assembly> Assemblies { get; } = new List<Assembly>();

    public bool Validate { get; private set; }

    public void AddMaps<TModule>(bool validate = false)
    {
        Assemblies.Add(typeof(TModule).Assembly);
        // Validation covers every added assembly, unlike ABP's per-module profiles.
        Validate |= validate;
    }
}
