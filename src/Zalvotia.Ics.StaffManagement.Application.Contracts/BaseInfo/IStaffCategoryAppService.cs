/*
 * Staff-category CRUD contract from ABP's ICrudAppService, plus an unpaged list of every category.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public interface IStaffCategoryAppService : ICrudAppService<StaffCategoryDto, Guid, StaffCategoryGetListInput, CreateStaffCategoryDto, UpdateStaffCategoryDto>
{
    Task<ListResultDto<StaffCategoryDto>> GetAllListAsync();
}
