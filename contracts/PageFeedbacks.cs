/*
 * Sets out two admin contracts for page feedback. The first reads, annotates, deletes and exports
 * feedback entries and keeps email address settings per entity type. The second reads and writes a
 * single enabled flag. Only the admin note of an entry can be changed, because
 * UpdatePageFeedbackDto carries nothing else. The list and its Excel export share one entity-type
 * filter, since the file input adds no members.
 */
namespace Ixtetor.CmsKit.Admin.PageFeedbacks;

public interface IPageFeedbackAdminAppService : IApplicationService
{
    Task<PageFeedbackDto> GetAsync(Guid id);

    Task<PagedResultDto<PageFeedbackDto>> GetListAsync(GetPageFeedbackListInput input);

    Task<PageFeedbackDto> UpdateAsync(Guid id, UpdatePageFeedbackDto dto);

    Task DeleteAsync(Guid id);

    Task<List<string>> GetEntityTypesAsync();

    Task<List<PageFeedbackSettingDto>> GetSettingsAsync();

    Task UpdateSettingsAsync(UpdatePageFeedbackSettingsInput input);

    Task<IRemoteStreamContent> GetListAsExcelFileAsync(GetPageFeedbackListAsFileInput input);
}

public interface IPageFeedbackSettingsAppService : IApplicationService
{
    Task<CmsKitPageFeedbackSettingDto> GetAsync();

    Task UpdateAsync(UpdateCmsKitPageFeedbackSettingDto input);
}

public class PageFeedbackDto
{
    public Guid Id { get; set; }

    public string EntityType { get; set; }

    public string EntityId { get; set; }

    public bool IsUseful { get; set; }

    public string AdminNote { get; set; }
}

public class GetPageFeedbackListInput
{
    public string EntityType { get; set; }
}

public class GetPageFeedbackListAsFileInput : GetPageFeedbackListInput
{
}

public class UpdatePageFeedbackDto
{
    public string AdminNote { get; set; }
}

public class PageFeedbackSettingDto
{
    public string EntityType { get; set; }

    /// <summary>
    /// All addresses for the entity type sit in one string rather than a list.
    /// </summary>
    public string EmailAddresses { get; set; }
}

public class UpdatePageFeedbackSettingsInput
{
    public List<PageFeedbackSettingDto> Settings { get; set; }
}

public class CmsKitPageFeedbackSettingDto
{
    public bool IsEnabled { get; set; }
}

public class UpdateCmsKitPageFeedbackSettingDto : CmsKitPageFeedbackSettingDto
{
}
