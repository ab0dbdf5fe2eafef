/*
 * Root module that Program.cs passes to AddApplication; its DependsOn list makes ABP start the
 * application, EF Core and MVC modules first.
 */
using Zalvotia.Ics.EquipmentManagement.EntityFrameworkCore;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.EquipmentManagement;

[DependsOn(
    typeof(EquipmentManagementApplicationModule),
    typeof(EquipmentManagementEntityFrameworkCoreModule),
    typeof(AbpAspNetCoreMvcModule)
    )]
public class EquipmentManagementHttpApiHostModule : AbpModule
{
}
