// Stand-in for Volo.Abp.Ddd.Application's DTOs.
namespace Volo.Abp.Application.Dtos;

public class EntityDto<TKey>
{
  public TKey Id { get; set; }
}

public record ListResultDto<T>(List<T> Items);

public record PagedResultDto<T>(long TotalCount, List<T> Items);

public class PagedAndSortedResultRequestDto
{
  public int SkipCount { get; set; }
  /// <summary>
  /// No upper bound is checked here, while ABP rejects counts above its maximum.
  /// </summary>
  public int MaxResultCount { get; set; } = 10;
  public string Sorting { get; set; }
}
