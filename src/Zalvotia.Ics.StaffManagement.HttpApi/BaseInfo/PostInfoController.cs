/*
 * Exposes post info create, read, update, delete and listing over HTTP under
 * /api/ics/staff-management/base-info/post-info. Each action forwards its arguments unchanged to
 * the injected IPostInfoAppService. The controller implements that same interface, so its method
 * signatures must stay in step with the service contract.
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
[RemoteService(Name = "StaffManagementPostInfo")]
[Route("/api/ics/staff-management/base-info/post-info")]
public class PostInfoController : StaffManagementController, IPostInfoAppService
{
    /// <summary>
    /// The injected service does all the work, and this class holds no other state.
    /// </summary>
    private readonly IPostInfoAppService _service;

    public PostInfoController(IPostInfoAppService service)
    {
       _service = service;
    }
    /// <summary>
    /// Routing ranks the literal "list" segment above the {id} template, so GET .../list reaches
    /// this action and not GetAsync.
    /// </summary>
    [HttpGet]
    [Route("list")]
    public virtual Task<ListResultDto<PostInfoDto>> GetAllListAsync()
    {
        return _service.GetAllListAsync();
    }
    [HttpPost]
    [Route("")]
    public virtual Task<PostInfoDto> CreateAsync(CreatePostInfoDto input)
    {
        return _service.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<PostInfoDto> UpdateAsync(Guid id, UpdatePostInfoDto input)
    {
        return _service.UpdateAsync(id, input);
    }

    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
    {
        return _service.DeleteAsync(id);
    }
    [HttpGet]
    [Route("{id}")]
    public virtual Task<PostInfoDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<PostInfoDto>> GetListAsync(PostInfoGetListInput input)
    {
        return _service.GetListAsync(input);
    }
}
