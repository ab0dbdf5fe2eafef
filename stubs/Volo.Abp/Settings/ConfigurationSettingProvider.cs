// Stand-in for ABP's setting system: a setting is the configuration key Settings:{name}.
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Settings;

public class ConfigurationSettingProvider : ISettingProvider, ITransientDependency
{
    private readonly IConfiguration _configuration;

    public ConfigurationSettingProvider(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    /// <summary>
    /// An undefined name gives null here; ABP throws.
    /// </summary>
    public Task<string> GetOrNullAsync(string name)
    {
        return Task.FromResult(_configuration[$"Settings:{name}"]);
    }
}
