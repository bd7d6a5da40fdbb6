/*
 * Work-area CRUD contract from ABP's ICrudAppService, plus an unpaged list of every area.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public interface IWorkAreaAppService : ICrudAppService<WorkAreaDto, Guid, WorkAreaGetListInput, CreateWorkAreaDto, UpdateWorkAreaDto>
{
    Task<ListResultDto<WorkAreaDto>> GetAllListAsync();
}
