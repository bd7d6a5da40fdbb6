/*
 * Shared base for every CRUD service here, fixing the key to Guid and adding GetAllListAsync.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.StaffManagement;

public abstract class StaffManagementCrudAppService<TEntity, TEntityDto, TGetListInput, TCreateInput, TUpdateInput>(IRepository<TEntity, Guid> repository)
    : CrudAppService<TEntity, TEntityDto, Guid, TGetListInput, TCreateInput, TUpdateInput>(repository)
    where TEntity : AggregateRoot<Guid>
{
    /// <summary>
    /// Loads and maps every entity with no paging or sorting, so the result grows with the table.
    /// </summary>
    public virtual async Task<ListResultDto<TEntityDto>> GetAllListAsync()
        => new(ObjectMapper.Map<List<TEntity>, List<TEntityDto>>(await Repository.GetListAsync()));
}
