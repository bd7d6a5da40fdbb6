/*
 * Post lookup entity holding only a name.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class PostInfo : AggregateRoot<Guid>
{
    public string Name { get; set; } = "";
}
