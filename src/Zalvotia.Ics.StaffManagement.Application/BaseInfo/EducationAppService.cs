/*
 * Education CRUD service; every operation comes from StaffManagementCrudAppService over the
 * injected repository.
 */
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class EducationAppService(IRepository<Education, Guid> repository)
    : StaffManagementCrudAppService<Education, EducationDto, EducationGetListInput, CreateEducationDto, UpdateEducationDto>(repository), IEducationAppService;
