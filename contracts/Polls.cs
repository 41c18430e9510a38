/*
 * Defines the admin poll contract. Polls hold a question, a widget name and answer options, and
 * can be listed by a text filter, read, created, updated and deleted. The service also lists
 * widgets and returns vote counts with their total. Updates take exactly the fields that creation
 * takes.
 */
namespace Ixtetor.CmsKit.Admin.Polls;

public interface IPollAdminAppService : IApplicationService
{
    Task<PagedResultDto<PollDto>> GetListAsync(GetPollListInput input);

    Task<PollWithDetailsDto> GetAsync(Guid id);

    Task<PollWithDetailsDto> CreateAsync(CreatePollDto input);

    Task<PollWithDetailsDto> UpdateAsync(Guid id, UpdatePollDto input);

    Task DeleteAsync(Guid id);

    Task<ListResultDto<PollWidgetDto>> GetWidgetsAsync();

    Task<GetResultDto> GetResultAsync(Guid id);
}

public class PollDto
{
    public Guid Id { get; set; }

    public string Question { get; set; }

    public string Widget { get; set; }
}

public class PollWithDetailsDto : PollDto
{
    public List<string> Options { get; set; }
}

public class CreatePollDto
{
    public string Question { get; set; }

    public string Widget { get; set; }

    public List<string> Options { get; set; }
}

public class UpdatePollDto : CreatePollDto
{
}

public class GetPollListInput
{
    public string Filter { get; set; }
}

public class PollWidgetDto
{
    public string Name { get; set; }
}

public class GetResultDto
{
    public int TotalVoteCount { get; set; }

    public Dictionary<string, int> VoteCounts { get; set; }
}
