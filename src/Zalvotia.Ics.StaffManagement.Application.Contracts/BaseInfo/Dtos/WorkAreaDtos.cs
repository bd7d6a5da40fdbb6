/*
 * Shapes the work-area CRUD service takes and returns.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

public class WorkAreaDto : EntityDto<Guid>
{
    public string Name { get; set; } = "";
}

public class CreateWorkAreaDto
{
    /// <summary>
    /// Required rejects the empty default, so a nameless request fails validation.
    /// </summary>
    [Required]
    public string Name { get; set; } = "";
}

public class UpdateWorkAreaDto : CreateWorkAreaDto;

public class WorkAreaGetListInput : PagedAndSortedResultRequestDto;
