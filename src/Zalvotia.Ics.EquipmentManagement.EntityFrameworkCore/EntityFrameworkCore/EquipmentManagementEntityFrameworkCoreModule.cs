/*
 * Registers the EF Core pieces: the context on SQLite, using the connection string named Default,
 * and a generic repository for StaffInfo over that same context.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Ics.StaffManagement.StaffInfos;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.EquipmentManagement.EntityFrameworkCore;

[DependsOn(typeof(EquipmentManagementDomainModule))]
public class EquipmentManagementEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // The options callback reads IConfiguration from the service provider; a configuration
        // without ConnectionStrings:Default yields null here.
        context.Services.AddDbContext<EquipmentManagementDbContext>((serviceProvider, options) =>
            options.UseSqlite(serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
        // Maps IRepository<StaffInfo, Guid>, which StaffInfoAppService takes, to a new
        // EfCoreRepository over this context on each resolve.
        context.Services.AddTransient<IRepository<StaffInfo, Guid>, EfCoreRepository<EquipmentManagementDbContext, StaffInfo, Guid>>();
    }
}
