/*
 * Team CRUD contract plus unpaged listings and two setters: one moves a team to a work area, one
 * replaces its staff list.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public interface ITeamInfoAppService : ICrudAppService<TeamInfoDto, Guid, TeamInfoGetListInput, CreateTeamInfoDto, UpdateTeamInfoDto>
{
    Task<ListResultDto<TeamInfoDto>> GetAllListAsync();

    /// <summary>
    /// Teams with no work area never match.
    /// </summary>
    Task<ListResultDto<TeamInfoDto>> GetAllListByWorkAreaIdAsync(Guid workAreaId);

    Task SettingTeamWorkAreaAsync(SettingTeamWorkAreaInput settingTeamWorkAreaInput);

    Task SettingTeamStaffsAsync(SettingTeamStaffsInput settingTeamStaffsInput);
}
