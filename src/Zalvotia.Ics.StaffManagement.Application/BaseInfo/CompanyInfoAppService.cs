/*
 * Company CRUD service; all behavior, including the unpaged list, comes from
 * StaffManagementCrudAppService over the injected repository.
 */
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class CompanyInfoAppService(IRepository<CompanyInfo, Guid> repository)
    : StaffManagementCrudAppService<CompanyInfo, CompanyInfoDto, CompanyInfoGetListInput, CreateCompanyInfoDto, UpdateCompanyInfoDto>(repository), ICompanyInfoAppService;
