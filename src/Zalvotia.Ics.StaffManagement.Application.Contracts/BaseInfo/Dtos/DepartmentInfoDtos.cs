/*
 * Shapes the department CRUD service takes and returns; each department points at one category by
 * id.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

public class DepartmentInfoDto : EntityDto<Guid>
{
    public string Name { get; set; } = "";

    public Guid DepartmentCategoryId { get; set; }
}

public class CreateDepartmentInfoDto
{
    [Required]
    public string Name { get; set; } = "";

    /// <summary>
    /// Non-nullable, so an omitted id arrives as Guid.Empty rather than failing validation.
    /// </summary>
    public Guid DepartmentCategoryId { get; set; }
}

public class UpdateDepartmentInfoDto : CreateDepartmentInfoDto;

public class DepartmentInfoGetListInput : PagedAndSortedResultRequestDto;
