/*
 * Shared module that registers the localization resource with English as its default culture.
 */
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Zalvotia.Ics.StaffManagement.Localization;

namespace Zalvotia.Ics.StaffManagement;

public class StaffManagementDomainSharedModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options => options.Resources.Add<StaffManagementResource>("en"));
    }
}
