/*
 * Publishes staff category operations as REST endpoints under
 * /api/ics/staff-management/base-info/staff-category. Each action is a one-line pass-through to
 * IStaffCategoryAppService with no checks of its own, so validation and not-found errors come from
 * the service.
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
/// <summary>
/// The Name groups these endpoints for ABP's remote service metadata, and each of the four
/// controllers here uses a different name.
/// </summary>
[RemoteService(Name = "StaffManagementStaffCategory")]
[Route("/api/ics/staff-management/base-info/staff-category")]
public class StaffCategoryController : StaffManagementController, IStaffCategoryAppService
{
    private readonly IStaffCategoryAppService _service;

    public StaffCategoryController(IStaffCategoryAppService service)
    {
       _service = service;
    }
    /// <summary>
    /// Returns an unpaged list of all categories, while GetListAsync at the root route returns the
    /// paged form.
    /// </summary>
    [HttpGet]
    [Route("list")]
    public virtual Task<ListResultDto<StaffCategoryDto>> GetAllListAsync()
    {
        return _service.GetAllListAsync();
    }
    [HttpPost]
    [Route("")]
    public virtual Task<StaffCategoryDto> CreateAsync(CreateStaffCategoryDto input)
    {
        return _service.CreateAsync(input);
    }

    [HttpPut]
    [Route("{id}")]
    public virtual Task<StaffCategoryDto> UpdateAsync(Guid id, UpdateStaffCategoryDto input)
    {
        return _service.UpdateAsync(id, input);
    }

    /// <summary>
    /// Completes with no response body, and anything the service throws for an unknown id reaches
    /// the caller.
    /// </summary>
    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
    {
        return _service.DeleteAsync(id);
    }
    [HttpGet]
    [Route("{id}")]
    public virtual Task<StaffCategoryDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<StaffCategoryDto>> GetListAsync(StaffCategoryGetListInput input)
    {
        return _service.GetListAsync(input);
    }
}
