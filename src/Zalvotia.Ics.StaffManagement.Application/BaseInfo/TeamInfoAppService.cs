/*
 * Team CRUD service that adds listing by work area, setting a team's work area, and replacing a
 * team's staff membership.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;
using Zalvotia.Ics.StaffManagement.StaffManage;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class TeamInfoAppService(IRepository<TeamInfo, Guid> repository, IRepository<StaffInfo, Guid> staffInfoRepository)
    : StaffManagementCrudAppService<TeamInfo, TeamInfoDto, TeamInfoGetListInput, CreateTeamInfoDto, UpdateTeamInfoDto>(repository), ITeamInfoAppService
{
    public virtual async Task<ListResultDto<TeamInfoDto>> GetAllListByWorkAreaIdAsync(Guid workAreaId)
        => new(ObjectMapper.Map<List<TeamInfo>, List<TeamInfoDto>>(await Repository.GetListAsync(x => x.WorkAreaId == workAreaId)));

    public virtual async Task SettingTeamWorkAreaAsync(SettingTeamWorkAreaInput settingTeamWorkAreaInput)
    {
        // Throws for an unknown team; a null WorkAreaId clears the area.
        var teamInfo = await Repository.GetAsync(settingTeamWorkAreaInput.TeamInfoId);
        teamInfo.WorkAreaId = settingTeamWorkAreaInput.WorkAreaId;
        await Repository.UpdateAsync(teamInfo);
    }

    public virtual async Task SettingTeamStaffsAsync(SettingTeamStaffsInput settingTeamStaffsInput)
    {
        var teamInfoId = settingTeamStaffsInput.TeamInfoId;
        var staffInfoIds = settingTeamStaffsInput.StaffInfoIds;
        // Loads current members and requested staff together so one pass both adds and removes.
        var staffInfos = await staffInfoRepository.GetListAsync(x => x.TeamInfoId == teamInfoId || staffInfoIds.Contains(x.Id));
        // Requested staff get the team, others lose it: team T with A and B given [B, C] ends with
        // B and C, A set to null; an empty list empties T, unknown ids are ignored.
        staffInfos.ForEach(x => x.TeamInfoId = staffInfoIds.Contains(x.Id) ? teamInfoId : null);
        await staffInfoRepository.UpdateManyAsync(staffInfos);
    }
}
