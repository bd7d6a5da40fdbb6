/*
 * Team entity; a null WorkAreaId means no work area.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class TeamInfo : AggregateRoot<Guid>
{
    public string Name { get; set; } = "";

    public Guid? WorkAreaId { get; set; }
}
