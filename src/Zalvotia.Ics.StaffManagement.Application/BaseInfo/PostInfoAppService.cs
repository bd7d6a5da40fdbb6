/*
 * Post CRUD service; every operation comes from StaffManagementCrudAppService over its repository.
 */
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

public class PostInfoAppService(IRepository<PostInfo, Guid> repository)
    : StaffManagementCrudAppService<PostInfo, PostInfoDto, PostInfoGetListInput, CreatePostInfoDto, UpdatePostInfoDto>(repository), IPostInfoAppService;
