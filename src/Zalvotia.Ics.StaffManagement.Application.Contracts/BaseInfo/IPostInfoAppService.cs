/*
 * Post CRUD contract from ABP's ICrudAppService, plus an unpaged list of every post.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public interface IPostInfoAppService : ICrudAppService<PostInfoDto, Guid, PostInfoGetListInput, CreatePostInfoDto, UpdatePostInfoDto>
{
    Task<ListResultDto<PostInfoDto>> GetAllListAsync();
}
