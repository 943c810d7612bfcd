// Stand-in for Volo.Abp.Ddd.Application: CRUD that maps properties by name.
using System.Linq.Dynamic.Core;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.Application.Services;

public interface ICrudAppService<TGetOutputDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
{
  Task<TGetOutputDto> GetAsync(TKey id);
  Task<PagedResultDto<TGetOutputDto>> GetListAsync(TGetListInput input);
  Task<TGetOutputDto> CreateAsync(TCreateInput input);
  Task<TGetOutputDto> UpdateAsync(TKey id, TUpdateInput input);
  Task DeleteAsync(TKey id);
}

public abstract class CrudAppService<TEntity, TGetOutputDto, TKey, TGetListInput, TCreateInput, TUpdateInput>(IRepository<TEntity, TKey> repository)
  : ICrudAppService<TGetOutputDto, TKey, TGetListInput, TCreateInput, TUpdateInput>, ITransientDependency
  where TEntity : AggregateRoot<TKey>, new() where TGetOutputDto : new() where TGetListInput : PagedAndSortedResultRequestDto
{
  protected IRepository<TEntity, TKey> Repository => repository;
  public async Task<TGetOutputDto> GetAsync(TKey id) => MapToGetOutputDto(await Repository.GetAsync(id));

  public async Task<PagedResultDto<TGetOutputDto>> GetListAsync(TGetListInput input)
  {
    var query = await Repository.GetQueryableAsync();
    return new(query.Count(), query.OrderBy(string.IsNullOrEmpty(input.Sorting) ? "Id" : input.Sorting)
      .Skip(input.SkipCount).Take(input.MaxResultCount).ToList().ConvertAll(MapToGetOutputDto));
  }

  public async Task<TGetOutputDto> CreateAsync(TCreateInput input) => MapToGetOutputDto(await Repository.InsertAsync(MapToEntity(input)));
  /// <summary>
  /// The input is mapped onto the stored instance and no repository update is called here, whereas
  /// ABP's UpdateAsync also calls the repository's UpdateAsync.
  /// </summary>
  public async Task<TGetOutputDto> UpdateAsync(TKey id, TUpdateInput input) => MapToGetOutputDto(Map(input, await Repository.GetAsync(id)));
  public Task DeleteAsync(TKey id) => Repository.DeleteAsync(id);
  protected TGetOutputDto MapToGetOutputDto(TEntity entity) => Map(entity, new TGetOutputDto());
  protected TEntity MapToEntity(TCreateInput input) => Map(input, new TEntity());

  /// <summary>
  /// Copies same-named properties by reflection here; ABP maps through its object mapper instead.
  /// </summary>
  private static T Map<T>(object source, T target)
  {
    foreach (var property in source.GetType().GetProperties())
      typeof(T).GetProperty(property.Name)?.SetValue(target, property.GetValue(source));
    return target;
  }
}
