/*
 * Department category entity; its number is what QueryIdByNoAsync matches on.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class DepartmentCategory : AggregateRoot<Guid>
{
    public string No { get; set; } = "";

    public string Name { get; set; } = "";
}
