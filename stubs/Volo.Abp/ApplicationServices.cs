// Stand-in for ABP Framework: application services and the generic CRUD service.
using System.Linq.Dynamic.Core;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.ObjectMapping;
using Volo.Abp.Settings;

namespace Volo.Abp.Application.Services;

public interface IApplicationService;

public interface IReadOnlyAppService<TGetOutputDto, TGetListOutputDto, in TKey, in TGetListInput> : IApplicationService
{
    Task<TGetOutputDto> GetAsync(TKey id);

    Task<PagedResultDto<TGetListOutputDto>> GetListAsync(TGetListInput input);
}

public interface ICreateAppService<TEntityDto, in TCreateInput> : IApplicationService
{
    Task<TEntityDto> CreateAsync(TCreateInput input);
}

public interface IUpdateAppService<TEntityDto, in TKey, in TUpdateInput> : IApplicationService
{
    Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input);
}

public interface IDeleteAppService<in TKey> : IApplicationService
{
    Task DeleteAsync(TKey id);
}

public interface ICrudAppService<TEntityDto, in TKey, in TGetListInput, in TCreateInput, in TUpdateInput>
    : IReadOnlyAppService<TEntityDto, TEntityDto, TKey, TGetListInput>, ICreateAppService<TEntityDto, TCreateInput>,
      IUpdateAppService<TEntityDto, TKey, TUpdateInput>, IDeleteAppService<TKey>;

public abstract class ApplicationService : IApplicationService
{
    public IServiceProvider LazyServiceProvider { get; set; } = null!;

    protected IObjectMapper ObjectMapper => LazyServiceProvider.GetRequiredService<IObjectMapper>();

    protected ISettingProvider SettingProvider => LazyServiceProvider.GetRequiredService<ISettingProvider>();
}

/// <summary>
/// Checks no permission policies and sets no tenant id, unlike ABP's CrudAppService.
/// </summary>
public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>(IRepository<TEntity, TKey> repository)
    : ApplicationService, ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
    where TEntity : Entity<TKey>
{
    protected IRepository<TEntity, TKey> Repository { get; } = repository;

    public virtual async Task<TEntityDto> GetAsync(TKey id) => ObjectMapper.Map<TEntity, TEntityDto>(await Repository.GetAsync(id));

    public virtual async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
    {
        var query = await CreateFilteredQueryAsync(input);
        var totalCount = query.Count();
        // Paging and sorting apply only to this one input type, while ABP checks the paged and
        // sorted request interfaces separately.
        if (input is PagedAndSortedResultRequestDto paged)
        {
            query = ApplySorting(query, paged).Skip(paged.SkipCount).Take(paged.MaxResultCount);
        }
        return new PagedResultDto<TEntityDto>(totalCount, ObjectMapper.Map<List<TEntity>, List<TEntityDto>>(query.ToList()));
    }

    public virtual async Task<TEntityDto> CreateAsync(TCreateInput input)
    {
        var entity = ObjectMapper.Map<TCreateInput, TEntity>(input);
        await Repository.InsertAsync(entity);
        return ObjectMapper.Map<TEntity, TEntityDto>(entity);
    }

    public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input)
    {
        var entity = await Repository.GetAsync(id);
        ObjectMapper.Map(input, entity);
        await Repository.UpdateAsync(entity);
        return ObjectMapper.Map<TEntity, TEntityDto>(entity);
    }

    public virtual Task DeleteAsync(TKey id) => Repository.DeleteAsync(id);

    protected virtual async Task<IQueryable<TEntity>> CreateFilteredQueryAsync(TGetListInput input) => await Repository.GetQueryableAsync();

    /// <summary>
    /// Without a Sorting value this orders by Id, while ABP's default uses creation time where the
    /// entity has one.
    /// </summary>
    protected virtual IQueryable<TEntity> ApplySorting(IQueryable<TEntity> query, PagedAndSortedResultRequestDto input)
        => string.IsNullOrWhiteSpace(input.Sorting) ? query.OrderBy(e => e.Id) : query.OrderBy(input.Sorting);
}
