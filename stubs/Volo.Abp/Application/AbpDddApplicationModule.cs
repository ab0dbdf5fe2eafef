// Stand-in for ABP's AbpDddApplicationModule: its assembly's services (the async executer, the setting
// provider) are registered by convention when the loader reaches it.
using Volo.Abp.Modularity;

namespace Volo.Abp.Application;

public class AbpDddApplicationModule : AbpModule
{
}
