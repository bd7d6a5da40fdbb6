/*
 * Marker type that names the module's localization resource.
 */
namespace Zalvotia.Ics.StaffManagement.Localization;

public class StaffManagementResource;
