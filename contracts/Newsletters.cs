/*
 * Describes the admin contract for newsletter subscribers: listing and reading records by
 * preference and email, CSV export, reading and updating preferences, and a CSV import that
 * reports its invalid rows. Files travel in both directions as IRemoteStreamContent, which carries
 * the stream together with its file name and content type. Downloads are reached through tokens:
 * GetCsvResponsesAsync takes a token of the kind GetDownloadTokenAsync returns, and
 * GetImportInvalidNewslettersFileAsync takes the token an import returns.
 */
using Ixtetor.CmsKit.Public.Newsletters;

namespace Ixtetor.CmsKit.Admin.Newsletters;

public interface INewsletterRecordAdminAppService : IApplicationService
{
    Task<PagedResultDto<NewsletterRecordDto>> GetListAsync(GetNewsletterRecordsRequestInput input);

    Task<NewsletterRecordWithDetailsDto> GetAsync(Guid id);

    Task<List<NewsletterRecordCsvDto>> GetNewsletterRecordsCsvDetailAsync(GetNewsletterRecordsCsvRequestInput input);

    /// <summary>
    /// This overload lists only preference names; the overload below also reports, for one email
    /// address, which of those names it selects.
    /// </summary>
    Task<List<string>> GetNewsletterPreferencesAsync();

    Task<List<NewsletterPreferenceDetailsDto>> GetNewsletterPreferencesAsync(string emailAddress);

    Task<IRemoteStreamContent> GetCsvResponsesAsync(GetNewsletterRecordsCsvRequestInput input);

    Task UpdatePreferencesAsync(UpdatePreferenceInput input);

    Task<DownloadTokenResultDto> GetDownloadTokenAsync();

    Task<IRemoteStreamContent> GetImportNewslettersSampleFileAsync(GetImportNewslettersSampleFileInput input);

    Task<ImportNewslettersFromFileOutput> ImportNewslettersFromFileAsync(ImportNewslettersFromFileInputWithStream input);

    Task<IRemoteStreamContent> GetImportInvalidNewslettersFileAsync(GetImportInvalidNewslettersFileInput input);
}

public class NewsletterRecordDto
{
    public Guid Id { get; set; }

    public string EmailAddress { get; set; }
}

public class NewsletterRecordWithDetailsDto : NewsletterRecordDto
{
    public List<string> Preferences { get; set; }
}

public class GetNewsletterRecordsRequestInput
{
    public string Preference { get; set; }

    public string EmailAddress { get; set; }
}

public class NewsletterRecordCsvDto
{
    public string EmailAddress { get; set; }

    public string Preference { get; set; }
}

/// <summary>
/// Reuses the list filters, so an export is narrowed by the same preference and email fields as the
/// list, plus the token.
/// </summary>
public class GetNewsletterRecordsCsvRequestInput : GetNewsletterRecordsRequestInput
{
    public string Token { get; set; }
}

public class DownloadTokenResultDto
{
    public string Token { get; set; }
}

public class UpdatePreferenceInput
{
    public string EmailAddress { get; set; }

    /// <summary>
    /// Each entry pairs a preference with whether this address should select it.
    /// </summary>
    public List<NewsletterPreferenceDetailsDto> PreferenceDetails { get; set; }
}

public class GetImportNewslettersSampleFileInput
{
    public string Token { get; set; }
}

public class GetImportInvalidNewslettersFileInput
{
    public string Token { get; set; }
}

public class ImportNewslettersFromFileInputWithStream
{
    public IRemoteStreamContent File { get; set; }
}

public class ImportNewslettersFromFileOutput
{
    public int InvalidNewsletterCount { get; set; }

    /// <summary>
    /// Gives access to the rejected rows through GetImportInvalidNewslettersFileAsync.
    /// </summary>
    public string InvalidNewslettersDownloadToken { get; set; }
}
