/*
 * Shapes the department-category CRUD service takes and returns.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

public class DepartmentCategoryDto : EntityDto<Guid>
{
    public string No { get; set; } = "";

    public string Name { get; set; } = "";
}

public class CreateDepartmentCategoryDto
{
    /// <summary>
    /// Not required and not checked for uniqueness here, though QueryIdByNoAsync looks categories
    /// up by it.
    /// </summary>
    public string No { get; set; } = "";

    [Required]
    public string Name { get; set; } = "";
}

public class UpdateDepartmentCategoryDto : CreateDepartmentCategoryDto;

public class DepartmentCategoryGetListInput : PagedAndSortedResultRequestDto;
