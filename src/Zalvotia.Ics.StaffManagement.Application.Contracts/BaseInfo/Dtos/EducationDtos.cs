/*
 * Shapes the education CRUD service takes and returns.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

public class EducationDto : EntityDto<Guid>
{
    public string Name { get; set; } = "";
}

public class CreateEducationDto
{
    /// <summary>
    /// Required rejects the empty default, so a nameless request fails validation.
    /// </summary>
    [Required]
    public string Name { get; set; } = "";
}

public class UpdateEducationDto : CreateEducationDto;

public class EducationGetListInput : PagedAndSortedResultRequestDto;
