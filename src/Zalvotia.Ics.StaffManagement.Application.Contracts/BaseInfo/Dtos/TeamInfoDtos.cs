/*
 * Shapes for the team CRUD service, plus inputs for assigning a team's work area and its staff.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

public class TeamInfoDto : EntityDto<Guid>
{
    public string Name { get; set; } = "";

    public Guid? WorkAreaId { get; set; }
}

public class CreateTeamInfoDto
{
    [Required]
    public string Name { get; set; } = "";
}

public class UpdateTeamInfoDto : CreateTeamInfoDto;

public class TeamInfoGetListInput : PagedAndSortedResultRequestDto;

public class SettingTeamWorkAreaInput
{
    public Guid TeamInfoId { get; set; }

    /// <summary>
    /// Null clears the team's work area.
    /// </summary>
    public Guid? WorkAreaId { get; set; }
}

public class SettingTeamStaffsInput
{
    public Guid TeamInfoId { get; set; }

    /// <summary>
    /// The full new member list: staff on the team but absent here are removed.
    /// </summary>
    public List<Guid> StaffInfoIds { get; set; } = [];
}
