/*
 * ABP module for the contracts; the only module it depends on is the domain module.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.EquipmentManagement;

[DependsOn(typeof(EquipmentManagementDomainModule))]
public class EquipmentManagementApplicationContractsModule : AbpModule
{
}
