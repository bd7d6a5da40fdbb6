/*
 * Shapes the post CRUD service takes and returns.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

public class PostInfoDto : EntityDto<Guid>
{
    public string Name { get; set; } = "";
}

public class CreatePostInfoDto
{
    /// <summary>
    /// Required rejects the empty default, so a nameless request fails validation.
    /// </summary>
    [Required]
    public string Name { get; set; } = "";
}

public class UpdatePostInfoDto : CreatePostInfoDto;

public class PostInfoGetListInput : PagedAndSortedResultRequestDto;
