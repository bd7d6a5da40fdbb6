/*
 * Staff category lookup entity holding only a name.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class StaffCategory : AggregateRoot<Guid>
{
    public string Name { get; set; } = "";
}
