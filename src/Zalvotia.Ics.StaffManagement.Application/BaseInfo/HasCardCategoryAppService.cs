/*
 * HasCardCategory CRUD service; every operation, including the unpaged list, comes from
 * StaffManagementCrudAppService.
 */
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class HasCardCategoryAppService(IRepository<HasCardCategory, Guid> repository)
    : StaffManagementCrudAppService<HasCardCategory, HasCardCategoryDto, HasCardCategoryGetListInput, CreateHasCardCategoryDto, UpdateHasCardCategoryDto>(repository), IHasCardCategoryAppService;
