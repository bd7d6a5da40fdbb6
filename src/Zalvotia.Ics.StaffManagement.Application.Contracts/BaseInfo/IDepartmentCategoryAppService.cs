/*
 * Department-category CRUD contract plus an unpaged full list and a lookup of a category's id by
 * its number.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public interface IDepartmentCategoryAppService : ICrudAppService<DepartmentCategoryDto, Guid, DepartmentCategoryGetListInput, CreateDepartmentCategoryDto, UpdateDepartmentCategoryDto>
{
    Task<ListResultDto<DepartmentCategoryDto>> GetAllListAsync();

    Task<Guid> QueryIdByNoAsync(string no);
}
