/*
 * Wires the staff management HTTP API layer into an ABP application: its assembly is added as an
 * MVC application part, its embedded files are registered, and its localization resource inherits
 * the ABP UI texts.
 */
using Localization.Resources.AbpUi;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.VirtualFileSystem;
using Zalvotia.Ics.StaffManagement.Localization;

namespace Zalvotia.Ics.StaffManagement;

[DependsOn(
typeof(StaffManagementApplicationContractsModule),
typeof(AbpAspNetCoreMvcModule))]
public class StaffManagementHttpApiModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        // Runs in the pre-configure phase so the assembly's controllers are added before MVC
        // builds its parts; IfNotExists keeps the assembly from being registered twice.
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            mvcBuilder.AddApplicationPartIfNotExists(typeof(StaffManagementHttpApiModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpVirtualFileSystemOptions>(options =>
        {
            options.FileSets.AddEmbedded<StaffManagementHttpApiModule>();
        });

        Configure<AbpLocalizationOptions>(options =>
        {
            // Keys missing from StaffManagementResource fall back to the texts of AbpUiResource.
            options.Resources
                .Get<StaffManagementResource>()
                .AddBaseTypes(typeof(AbpUiResource));
        });
    }
}
