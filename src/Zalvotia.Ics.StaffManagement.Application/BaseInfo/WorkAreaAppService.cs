/*
 * Work-area CRUD service; every operation comes from StaffManagementCrudAppService over its
 * repository.
 */
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class WorkAreaAppService(IRepository<WorkArea, Guid> repository)
    : StaffManagementCrudAppService<WorkArea, WorkAreaDto, WorkAreaGetListInput, CreateWorkAreaDto, UpdateWorkAreaDto>(repository), IWorkAreaAppService;
