/*
 * One entry or exit of a staff member at a given time.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.StaffManagement.StaffManage;

public class StaffInOutRecord : AggregateRoot<Guid>
{
    public Guid StaffInfoId { get; set; }

    public bool IsIn { get; set; }

    public DateTime InOutTime { get; set; }
}
