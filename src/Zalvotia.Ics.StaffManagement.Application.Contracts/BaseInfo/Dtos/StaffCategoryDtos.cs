/*
 * Shapes the staff-category CRUD service takes and returns.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

public class StaffCategoryDto : EntityDto<Guid>
{
    public string Name { get; set; } = "";
}

public class CreateStaffCategoryDto
{
    /// <summary>
    /// Required rejects the empty default, so a request without a name fails validation.
    /// </summary>
    [Required]
    public string Name { get; set; } = "";
}

public class UpdateStaffCategoryDto : CreateStaffCategoryDto;

public class StaffCategoryGetListInput : PagedAndSortedResultRequestDto;
