/*
 * Application module, loaded after the domain and contracts modules.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.StaffManagement;

[DependsOn(typeof(StaffManagementDomainModule), typeof(StaffManagementApplicationContractsModule))]
public class StaffManagementApplicationModule : AbpModule;
