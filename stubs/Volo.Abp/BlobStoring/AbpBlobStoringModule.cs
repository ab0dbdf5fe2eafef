// Stand-in for ABP's AbpBlobStoringModule: the provider is AbpBlobStoringFileSystemModule's.
using Volo.Abp.Modularity;

namespace Volo.Abp.BlobStoring;

public class AbpBlobStoringModule : AbpModule
{
}
