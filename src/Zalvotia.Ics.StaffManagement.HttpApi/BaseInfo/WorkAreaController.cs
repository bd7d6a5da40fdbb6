/*
 * Exposes work area create, read, update, delete and listing at
 * /api/ics/staff-management/base-info/work-area. Every action is delegated unchanged to
 * IWorkAreaAppService, and the controller keeps no state beyond the injected service.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.BlobStoring;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;
[RemoteService(Name = "StaffManagementWorkArea")]
[Route("/api/ics/staff-management/base-info/work-area")]
public class WorkAreaController : StaffManagementController, IWorkAreaAppService
{
    private readonly IWorkAreaAppService _service;

    public WorkAreaController(IWorkAreaAppService service)
    {
       _service = service;
    }
    /// <summary>
    /// Paged query, where the criteria and paging in WorkAreaGetListInput are handed to the service
    /// as received.
    /// </summary>
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<WorkAreaDto>> GetListAsync(WorkAreaGetListInput input)
    {
        return _service.GetListAsync(input);
    }
    /// <summary>
    /// The literal "list" segment takes routing priority over {id}, so this action does not collide
    /// with GetAsync.
    /// </summary>
    [HttpGet]
    [Route("list")]
    public virtual Task<ListResultDto<WorkAreaDto>> GetAllListAsync()
    {
        return _service.GetAllListAsync();
    }
    [HttpPost]
    [Route("")]
    public virtual Task<WorkAreaDto> CreateAsync(CreateWorkAreaDto input)
    {
        return _service.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<WorkAreaDto> UpdateAsync(Guid id, UpdateWorkAreaDto input)
    {
        return _service.UpdateAsync(id, input);
    }

    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
    {
        return _service.DeleteAsync(id);
    }
    /// <summary>
    /// The service's result or error is returned as it is.
    /// </summary>
    [HttpGet]
    [Route("{id}")]
    public virtual Task<WorkAreaDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }
}
