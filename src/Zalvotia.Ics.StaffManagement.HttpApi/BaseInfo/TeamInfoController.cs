/*
 * Routes team info requests under /api/ics/staff-management/base-info/team-info to
 * ITeamInfoAppService, with each action passing straight through. Besides create, read, update,
 * delete and paged or full listing, it offers lookup of teams by work area. Two POST actions set a
 * team's links to work areas and to staff. Those two return no body, and the service decides how
 * existing links are replaced.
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
[RemoteService(Name = "StaffManagementTeamInfo")]
[Route("/api/ics/staff-management/base-info/team-info")]
public class TeamInfoController : StaffManagementController, ITeamInfoAppService
{
    /// <summary>
    /// This is the only dependency, and every action returns the service's task directly without
    /// awaiting it.
    /// </summary>
    private readonly ITeamInfoAppService _service;

    public TeamInfoController(ITeamInfoAppService service)
    {
       _service = service;
    }
    /// <summary>
    /// Shares the root route with CreateAsync, and the HTTP verb (GET or POST) selects between
    /// them.
    /// </summary>
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<TeamInfoDto>> GetListAsync(TeamInfoGetListInput input)
    {
        return _service.GetListAsync(input);
    }
    [HttpGet]
    [Route("list")]
    public virtual Task<ListResultDto<TeamInfoDto>> GetAllListAsync()
    {
        return _service.GetAllListAsync();
    }
    /// <summary>
    /// The work area id comes from the route segment and is passed through unfiltered, so the
    /// filtering by work area happens in the service.
    /// </summary>
    [HttpGet]
    [Route("list-by-work-area-id/{workAreaId}")]
    public virtual Task<ListResultDto<TeamInfoDto>> GetAllListByWorkAreaIdAsync(Guid workAreaId)
    {
        return _service.GetAllListByWorkAreaIdAsync(workAreaId);
    }
    /// <summary>
    /// 设置 班组与作业领域的关系
    /// </summary>
    /// <param name="settingTeamWorkAreaInput">设置 班组与作业领域的关系输入参数</param>
    [HttpPost]
    [Route("setting-team-work-area")]
    public virtual Task SettingTeamWorkAreaAsync(SettingTeamWorkAreaInput settingTeamWorkAreaInput)
    {
        return _service.SettingTeamWorkAreaAsync(settingTeamWorkAreaInput);
    }
    /// <summary>
    /// 设置班组与人员的关系
    /// </summary>
    /// <param name="settingTeamStaffsInput">设置班组与人员的关系参数</param>
    [HttpPost]
    [Route("setting-team-staffs")]
    public virtual Task SettingTeamStaffsAsync(SettingTeamStaffsInput settingTeamStaffsInput)
    {
        return _service.SettingTeamStaffsAsync(settingTeamStaffsInput);
    }
    [HttpPost]
    [Route("")]
    public virtual Task<TeamInfoDto> CreateAsync(CreateTeamInfoDto input)
    {
        return _service.CreateAsync(input);
    }

    /// <summary>
    /// The id comes from the route and is passed to the service alongside the update input.
    /// </summary>
    [HttpPut]
    [Route("{id}")]
    public virtual Task<TeamInfoDto> UpdateAsync(Guid id, UpdateTeamInfoDto input)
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
    public virtual Task<TeamInfoDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }
}
