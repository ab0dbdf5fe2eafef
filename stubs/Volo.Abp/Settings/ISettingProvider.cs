// Stand-in for ABP's ISettingProvider: a setting's value, or null.
using System.Threading.Tasks;

namespace Volo.Abp.Settings;

public interface ISettingProvider
{
    Task<string> GetOrNullAsync(string name);
}
