/*
 * Department CRUD service that adds a list filtered by category.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class DepartmentInfoAppService(IRepository<DepartmentInfo, Guid> repository)
    : StaffManagementCrudAppService<DepartmentInfo, DepartmentInfoDto, DepartmentInfoGetListInput, CreateDepartmentInfoDto, UpdateDepartmentInfoDto>(repository), IDepartmentInfoAppService
{
    /// <summary>
    /// Filters in the repository query and maps the whole result with no paging or sorting; an
    /// unknown category id just gives an empty list.
    /// </summary>
    public virtual async Task<ListResultDto<DepartmentInfoDto>> GetAllListByCategoryIdAsync(Guid departmentCategoryId)
        => new(ObjectMapper.Map<List<DepartmentInfo>, List<DepartmentInfoDto>>(await Repository.GetListAsync(x => x.DepartmentCategoryId == departmentCategoryId)));
}
