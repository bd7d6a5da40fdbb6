/*
 * Department entity tied to a category by a plain id.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class DepartmentInfo : AggregateRoot<Guid>
{
    public string Name { get; set; } = "";

    public Guid DepartmentCategoryId { get; set; }
}
