/*
 * Base for the module's controllers; sets inherited localization to read strings from
 * StaffManagementResource.
 */
using Zalvotia.Ics.StaffManagement.Localization;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.StaffManagement;

public abstract class StaffManagementController : AbpController
{
    protected StaffManagementController()
    {
        LocalizationResource = typeof(StaffManagementResource);
    }
}
