/*
 * EF Core module that registers the staff context with ABP's dependency injection after the domain
 * module.
 */
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.StaffManagement.EntityFrameworkCore;

[DependsOn(typeof(StaffManagementDomainModule))]
public class StaffManagementEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAbpDbContext<StaffManagementDbContext>();
    }
}
