// Replacement for the outside framework Ixtetor.Vcp.
namespace Ixtetor.Vcp.Application.Dtos;

public class ListResultDto<T>
{
    public IReadOnlyList<T> Items { get; set; }
}

public class PagedResultDto<T> : ListResultDto<T>
{
    public long TotalCount { get; set; }
}
