// Stand-in for ABP's AbpAutoMapperModule: the object mapper itself is added by AddAutoMapperObjectMapper.
using Volo.Abp.Modularity;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperModule : AbpModule
{
}
