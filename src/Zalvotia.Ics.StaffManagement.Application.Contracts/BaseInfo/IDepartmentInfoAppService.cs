/*
 * Department CRUD contract plus unpaged lists of all departments or of those in one category.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public interface IDepartmentInfoAppService : ICrudAppService<DepartmentInfoDto, Guid, DepartmentInfoGetListInput, CreateDepartmentInfoDto, UpdateDepartmentInfoDto>
{
    Task<ListResultDto<DepartmentInfoDto>> GetAllListAsync();

    /// <summary>
    /// Returns an empty list when no department has that category.
    /// </summary>
    Task<ListResultDto<DepartmentInfoDto>> GetAllListByCategoryIdAsync(Guid departmentCategoryId);
}
