/*
 * HasCardCategory CRUD contract from ABP's ICrudAppService, plus an unpaged list of every entry.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public interface IHasCardCategoryAppService : ICrudAppService<HasCardCategoryDto, Guid, HasCardCategoryGetListInput, CreateHasCardCategoryDto, UpdateHasCardCategoryDto>
{
    Task<ListResultDto<HasCardCategoryDto>> GetAllListAsync();
}
