// Stand-in for ABP Framework: data transfer objects.
namespace Volo.Abp.Application.Dtos;

public class EntityDto<TKey>
{
    public TKey Id { get; set; } = default!;
}

public class ListResultDto<T>(IReadOnlyList<T> items)
{
    public IReadOnlyList<T> Items { get; set; } = items;
}

public class PagedResultDto<T>(long totalCount, IReadOnlyList<T> items) : ListResultDto<T>(items)
{
    public long TotalCount { get; set; } = totalCount;
}

public class PagedAndSortedResultRequestDto
{
    public int SkipCount { get; set; }

    /// <summary>
    /// Unchecked here, unlike ABP, which validates its range.
    /// </summary>
    public int MaxResultCount { get; set; } = 10;

    public string? Sorting { get; set; }
}
