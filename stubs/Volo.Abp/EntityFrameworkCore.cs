// Stand-in for ABP Framework: EF Core database contexts and their repositories.
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.EntityFrameworkCore;

public abstract class AbpDbContext<TDbContext>(DbContextOptions<TDbContext> options) : DbContext(options) where TDbContext : DbContext;

public class AbpDbContextOptions
{
    internal Action<IServiceProvider, DbContextOptionsBuilder>? Configure { get; set; }

    /// <summary>
    /// Always reads the "Default" connection string, while ABP resolves the name per context.
    /// </summary>
    public void UseSqlite() => Configure = (sp, builder) => builder.UseSqlite(sp.GetRequiredService<IConfiguration>().GetConnectionString("Default"));
}

public static class AbpEfCoreServiceCollectionExtensions
{
    public static IServiceCollection AddAbpDbContext<TDbContext>(this IServiceCollection services) where TDbContext : DbContext
    {
        services.AddDbContext<TDbContext>((sp, builder) => sp.GetRequiredService<IOptions<AbpDbContextOptions>>().Value.Configure?.Invoke(sp, builder));
        // Registers a repository for every DbSet entity, while ABP registers defaults only through
        // AddDefaultRepositories, and only for aggregate roots unless told to include all.
        var entityTypes = typeof(TDbContext).GetProperties()
            .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
            .Select(p => p.PropertyType.GenericTypeArguments[0]);
        foreach (var entityType in entityTypes)
        {
            var keyType = entityType.GetProperty(nameof(Entity<int>.Id))!.PropertyType;
            services.AddTransient(typeof(IRepository<,>).MakeGenericType(entityType, keyType),
                typeof(EfCoreRepository<,,>).MakeGenericType(typeof(TDbContext), entityType, keyType));
        }
        return services;
    }
}

public class EfCoreRepository<TDbContext, TEntity, TKey>(TDbContext dbContext) : IRepository<TEntity, TKey>
    where TDbContext : DbContext where TEntity : Entity<TKey>
{
    private DbSet<TEntity> DbSet => dbContext.Set<TEntity>();

    public Task<IQueryable<TEntity>> GetQueryableAsync() => Task.FromResult<IQueryable<TEntity>>(DbSet);

    public async Task<TEntity> GetAsync(TKey id) => await DbSet.FindAsync(id) ?? throw new EntityNotFoundException(typeof(TEntity), id);

    public async Task<TEntity> GetAsync(Expression<Func<TEntity, bool>> predicate)
        => await DbSet.FirstOrDefaultAsync(predicate) ?? throw new EntityNotFoundException(typeof(TEntity));

    public Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>>? predicate = null)
        => (predicate == null ? DbSet : DbSet.Where(predicate)).ToListAsync();

    public async Task<TEntity> InsertAsync(TEntity entity)
    {
        DbSet.Add(entity);
        // Saves at once, while ABP's repositories leave saving to the unit of work unless autoSave
        // is set.
        await dbContext.SaveChangesAsync();
        return entity;
    }

    public async Task InsertManyAsync(IEnumerable<TEntity> entities)
    {
        DbSet.AddRange(entities);
        await dbContext.SaveChangesAsync();
    }

    public async Task<TEntity> UpdateAsync(TEntity entity)
    {
        DbSet.Update(entity);
        await dbContext.SaveChangesAsync();
        return entity;
    }

    public async Task UpdateManyAsync(IEnumerable<TEntity> entities)
    {
        DbSet.UpdateRange(entities);
        await dbContext.SaveChangesAsync();
    }

    public async Task DeleteAsync(TKey id)
    {
        if (await DbSet.FindAsync(id) is { } entity)
        {
            DbSet.Remove(entity);
            await dbContext.SaveChangesAsync();
        }
    }
}
