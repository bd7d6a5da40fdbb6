// Stand-in for ABP Framework: entities and repositories.
using System.Linq.Expressions;

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        public virtual TKey Id { get; protected set; } = default!;
    }

    /// <summary>
    /// Carries no extra properties or concurrency stamp, unlike ABP's AggregateRoot.
    /// </summary>
    public abstract class AggregateRoot<TKey> : Entity<TKey>;

    public class EntityNotFoundException(Type entityType, object? id = null)
        : Exception(id == null ? $"There is no such an entity. Entity type: {entityType.FullName}" : $"There is no such an entity. Entity type: {entityType.FullName}, id: {id}");
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey> where TEntity : class
    {
        Task<IQueryable<TEntity>> GetQueryableAsync();

        Task<TEntity> GetAsync(TKey id);

        Task<TEntity> GetAsync(Expression<Func<TEntity, bool>> predicate);

        Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>>? predicate = null);

        Task<TEntity> InsertAsync(TEntity entity);

        Task InsertManyAsync(IEnumerable<TEntity> entities);

        Task<TEntity> UpdateAsync(TEntity entity);

        Task UpdateManyAsync(IEnumerable<TEntity> entities);

        Task DeleteAsync(TKey id);
    }
}
