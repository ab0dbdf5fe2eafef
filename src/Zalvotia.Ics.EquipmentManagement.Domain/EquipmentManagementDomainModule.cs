/*
 * Empty ABP module that the contracts and EF Core modules name in DependsOn.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.EquipmentManagement;

public class EquipmentManagementDomainModule : AbpModule
{
}
