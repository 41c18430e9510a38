/*
 * Defines the admin FAQ question service and its data shapes. Create and update inputs carry a
 * title and text, results add the id, and list queries take one text filter and return a paged
 * result.
 */
namespace Ixtetor.CmsKit.Admin.Faqs;

public interface IFaqQuestionAdminAppService : IApplicationService
{
    Task<FaqQuestionDto> GetAsync(Guid id);

    Task<PagedResultDto<FaqQuestionDto>> GetListAsync(FaqQuestionListFilterDto input);

    Task<FaqQuestionDto> CreateAsync(CreateFaqQuestionDto input);

    Task<FaqQuestionDto> UpdateAsync(Guid id, UpdateFaqQuestionDto input);

    Task DeleteAsync(Guid id);
}

public class FaqQuestionDto
{
    public Guid Id { get; set; }

    public string Title { get; set; }

    public string Text { get; set; }
}

public class CreateFaqQuestionDto
{
    public string Title { get; set; }

    public string Text { get; set; }
}

/// <summary>
/// Adds no members, so an update sends the same two fields as a create.
/// </summary>
public class UpdateFaqQuestionDto : CreateFaqQuestionDto
{
}

public class FaqQuestionListFilterDto
{
    public string Filter { get; set; }
}
