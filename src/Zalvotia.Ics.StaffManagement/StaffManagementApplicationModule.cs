/*
 * Sets up AutoMapper-based object mapping for this assembly and pulls in the AutoMapper and
 * file-system blob storing modules.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AutoMapper;
using Volo.Abp.BlobStoring.FileSystem;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.StaffManagement;

[DependsOn(
    typeof(AbpAutoMapperModule),
    typeof(AbpBlobStoringFileSystemModule)
    )]
public class StaffManagementApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAutoMapperObjectMapper<StaffManagementApplicationModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // With validate: true, AutoMapper checks each map here for unmapped destination
            // members when the mapper is built, and Program.cs forces that build at startup.
            options.AddMaps<StaffManagementApplicationModule>(validate: true);
        });
    }
}
