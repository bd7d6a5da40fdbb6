/*
 * Company CRUD contract from ABP's ICrudAppService, plus GetAllListAsync, which returns every
 * company unpaged.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public interface ICompanyInfoAppService : ICrudAppService<CompanyInfoDto, Guid, CompanyInfoGetListInput, CreateCompanyInfoDto, UpdateCompanyInfoDto>
{
    Task<ListResultDto<CompanyInfoDto>> GetAllListAsync();
}
