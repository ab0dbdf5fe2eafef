// Stand-in for ABP's AbpBlobStoringFileSystemModule: every blob container keeps its blobs as files.
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.BlobStoring.FileSystem;

[DependsOn(typeof(AbpBlobStoringModule))]
public class AbpBlobStoringFileSystemModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Every container uses files here; ABP needs each configured.
        context.Services.AddTransient(typeof(IBlobContainer<>), typeof(FileSystemBlobContainer<>));
    }
}
