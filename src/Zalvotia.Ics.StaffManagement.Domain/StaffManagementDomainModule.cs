/*
 * Domain module, depending only on the shared domain module.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.StaffManagement;

[DependsOn(typeof(StaffManagementDomainSharedModule))]
public class StaffManagementDomainModule : AbpModule;
