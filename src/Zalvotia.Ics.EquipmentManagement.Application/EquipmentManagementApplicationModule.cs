/*
 * Registers the equipment application layer with ABP. It declares the modules that load first,
 * including file-system blob storage and staff management, then creates a module-scoped AutoMapper
 * object mapper and adds this assembly's mapping profiles to it.
 */
using Zalvotia.Ics.StaffManagement;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application;
using Volo.Abp.AutoMapper;
using Volo.Abp.BlobStoring;
using Volo.Abp.BlobStoring.FileSystem;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.EquipmentManagement
{
    [DependsOn(
        typeof(EquipmentManagementDomainModule),
        typeof(EquipmentManagementApplicationContractsModule),
        typeof(AbpDddApplicationModule),
        typeof(AbpAutoMapperModule),
        typeof(AbpBlobStoringModule),
        typeof(AbpBlobStoringFileSystemModule)
        , typeof(StaffManagementApplicationModule)

        )]
    public class EquipmentManagementApplicationModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddAutoMapperObjectMapper<EquipmentManagementApplicationModule>();
            Configure<AbpAutoMapperOptions>(options =>
            {
                // With validate set to true, AutoMapper checks these mapping configurations at
                // startup, so an unmapped destination member fails early.
                options.AddMaps<EquipmentManagementApplicationModule>(validate: true);
            });
        }
    }
}
