/*
 * Department-category CRUD service that adds a lookup of a category's id by its number.
 */
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class DepartmentCategoryAppService(IRepository<DepartmentCategory, Guid> repository)
    : StaffManagementCrudAppService<DepartmentCategory, DepartmentCategoryDto, DepartmentCategoryGetListInput, CreateDepartmentCategoryDto, UpdateDepartmentCategoryDto>(repository), IDepartmentCategoryAppService
{
    /// <summary>
    /// GetAsync throws EntityNotFoundException when no category has the number.
    /// </summary>
    public virtual async Task<Guid> QueryIdByNoAsync(string no) => (await Repository.GetAsync(x => x.No == no)).Id;
}
