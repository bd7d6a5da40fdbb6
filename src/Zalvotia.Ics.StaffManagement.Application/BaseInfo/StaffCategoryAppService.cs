/*
 * Staff-category CRUD service; every operation, including the unpaged list, comes from
 * StaffManagementCrudAppService.
 */
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class StaffCategoryAppService(IRepository<StaffCategory, Guid> repository)
    : StaffManagementCrudAppService<StaffCategory, StaffCategoryDto, StaffCategoryGetListInput, CreateStaffCategoryDto, UpdateStaffCategoryDto>(repository), IStaffCategoryAppService;
