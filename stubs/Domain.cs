// Stand-in for Volo.Abp.Ddd.Domain; an in-memory store stands for the database.
using System.Collections.Concurrent;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain
{
  public class AbpDddDomainModule : AbpModule
  {
    public override void ConfigureServices(ServiceConfigurationContext context) =>
      context.Services.AddSingleton(typeof(Repositories.IRepository<,>), typeof(Repositories.InMemoryRepository<,>));
  }
}

namespace Volo.Abp.Domain.Entities
{
  public abstract class AggregateRoot<TKey>
  {
    public TKey Id { get; set; }
  }
}

namespace Volo.Abp.Domain.Repositories
{
  public interface IRepository<TEntity, TKey>
  {
    Task<IQueryable<TEntity>> GetQueryableAsync();
    Task<TEntity> GetAsync(TKey id);
    Task<TEntity> InsertAsync(TEntity entity);
    Task DeleteAsync(TKey id);
  }

  public class InMemoryRepository<TEntity, TKey> : IRepository<TEntity, TKey> where TEntity : Entities.AggregateRoot<TKey>
  {
    private readonly ConcurrentDictionary<TKey, TEntity> _entities = new();

    public Task<IQueryable<TEntity>> GetQueryableAsync() => Task.FromResult(_entities.Values.AsQueryable());

    /// <summary>
    /// A missing id gives a plain AbpException; ABP throws EntityNotFoundException.
    /// </summary>
    public Task<TEntity> GetAsync(TKey id) => _entities.TryGetValue(id, out var entity)
      ? Task.FromResult(entity) : throw new AbpException($"No {typeof(TEntity).Name} has the id {id}");

    /// <summary>
    /// Any Id already set is replaced with a new Guid here, whereas ABP keeps it.
    /// </summary>
    public Task<TEntity> InsertAsync(TEntity entity) => Task.FromResult(_entities[entity.Id = (TKey)(object)Guid.NewGuid()] = entity);

    public async Task DeleteAsync(TKey id) => _entities.TryRemove((await GetAsync(id)).Id, out _);
  }
}
