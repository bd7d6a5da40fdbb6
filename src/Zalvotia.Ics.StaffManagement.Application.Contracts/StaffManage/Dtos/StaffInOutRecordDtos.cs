/*
 * Shapes for in/out records of staff, each a staff id, a direction flag and a time, plus a batch
 * input.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.StaffManagement.StaffManage.Dtos;

public class StaffInOutRecordDto : EntityDto<Guid>
{
    public Guid StaffInfoId { get; set; }

    public bool IsIn { get; set; }

    public DateTime InOutTime { get; set; }
}

public class CreateStaffInOutRecordDto
{
    public Guid StaffInfoId { get; set; }

    public bool IsIn { get; set; }

    public DateTime InOutTime { get; set; }
}

public class UpdateStaffInOutRecordDto : CreateStaffInOutRecordDto;

public class StaffInOutRecordGetListInput : PagedAndSortedResultRequestDto;

/// <summary>
/// Yields one record per listed id, all sharing IsIn and InOutTime.
/// </summary>
public class CreateInOutRecordsDto
{
    /// <summary>
    /// An empty list creates nothing.
    /// </summary>
    public List<Guid> StaffInfoIds { get; set; } = [];

    public bool IsIn { get; set; }

    public DateTime InOutTime { get; set; }
}
