/*
 * Persisted HasCardCategory lookup entry holding only a name.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class HasCardCategory : AggregateRoot<Guid>
{
    public string Name { get; set; } = "";
}
