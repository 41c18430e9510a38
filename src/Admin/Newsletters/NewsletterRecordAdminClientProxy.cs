/*
 * Implements INewsletterRecordAdminAppService by forwarding each call to the inherited
 * RequestAsync. Each call passes the method name from nameof and, where the method takes
 * arguments, a list pairing each argument with its declared type. The typed RequestAsync is used
 * wherever a result comes back: paged lists, plain lists, a detail record, a download token, an
 * import result and stream content. UpdatePreferencesAsync uses the untyped overload and returns
 * no value. No member keeps state between calls.
 */
using Ixtetor.Vcp.DependencyInjection;

namespace Ixtetor.CmsKit.Admin.Newsletters;

/// <summary>
/// Replaces any local INewsletterRecordAdminAppService with this remote proxy.
/// </summary>
[Dependency(ReplaceServices = true)]
[ExposeServices(typeof(INewsletterRecordAdminAppService), typeof(NewsletterRecordAdminClientProxy))]
public class NewsletterRecordAdminClientProxy : Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyBase<INewsletterRecordAdminAppService>, INewsletterRecordAdminAppService
{
    public virtual async System.Threading.Tasks.Task<Ixtetor.Vcp.Application.Dtos.PagedResultDto<NewsletterRecordDto>> GetListAsync(GetNewsletterRecordsRequestInput input)
    {
        return await RequestAsync<Ixtetor.Vcp.Application.Dtos.PagedResultDto<NewsletterRecordDto>>(nameof(GetListAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(GetNewsletterRecordsRequestInput), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<NewsletterRecordWithDetailsDto> GetAsync(System.Guid id)
    {
        return await RequestAsync<NewsletterRecordWithDetailsDto>(nameof(GetAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(System.Guid), id }}).ConfigureAwait(false);
    }

    /// <summary>
    /// Takes the same input type as GetCsvResponsesAsync, but this call returns the rows as a list
    /// of DTOs, while that one returns stream content.
    /// </summary>
    public virtual async System.Threading.Tasks.Task<System.Collections.Generic.List<NewsletterRecordCsvDto>> GetNewsletterRecordsCsvDetailAsync(GetNewsletterRecordsCsvRequestInput input)
    {
        return await RequestAsync<System.Collections.Generic.List<NewsletterRecordCsvDto>>(nameof(GetNewsletterRecordsCsvDetailAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(GetNewsletterRecordsCsvRequestInput), input }}).ConfigureAwait(false);
    }

    /// <summary>
    /// This overload takes no parameters, so no type-value list is built and only the method name
    /// is passed.
    /// </summary>
    public virtual async System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetNewsletterPreferencesAsync()
    {
        return await RequestAsync<System.Collections.Generic.List<string>>(nameof(GetNewsletterPreferencesAsync)).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<System.Collections.Generic.List<Ixtetor.CmsKit.Public.Newsletters.NewsletterPreferenceDetailsDto>> GetNewsletterPreferencesAsync(string emailAddress)
    {
        // nameof gives the same text for both overloads, so both send the same name string. What
        // RequestAsync receives differs only by this single string entry for the email address.
        return await RequestAsync<System.Collections.Generic.List<Ixtetor.CmsKit.Public.Newsletters.NewsletterPreferenceDetailsDto>>(nameof(GetNewsletterPreferencesAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(string), emailAddress }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<Ixtetor.Vcp.Content.IRemoteStreamContent> GetCsvResponsesAsync(GetNewsletterRecordsCsvRequestInput input)
    {
        return await RequestAsync<Ixtetor.Vcp.Content.IRemoteStreamContent>(nameof(GetCsvResponsesAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(GetNewsletterRecordsCsvRequestInput), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task UpdatePreferencesAsync(UpdatePreferenceInput input)
    {
        // Uses the non-generic RequestAsync, so no value is returned to the caller; the finished
        // task is all the caller gets.
        await RequestAsync(nameof(UpdatePreferencesAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(UpdatePreferenceInput), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<DownloadTokenResultDto> GetDownloadTokenAsync()
    {
        // Another parameterless call, so only the name is passed.
        return await RequestAsync<DownloadTokenResultDto>(nameof(GetDownloadTokenAsync)).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<Ixtetor.Vcp.Content.IRemoteStreamContent> GetImportNewslettersSampleFileAsync(GetImportNewslettersSampleFileInput input)
    {
        return await RequestAsync<Ixtetor.Vcp.Content.IRemoteStreamContent>(nameof(GetImportNewslettersSampleFileAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(GetImportNewslettersSampleFileInput), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<ImportNewslettersFromFileOutput> ImportNewslettersFromFileAsync(ImportNewslettersFromFileInputWithStream input)
    {
        // The input is passed as one entry keyed by ImportNewslettersFromFileInputWithStream, the
        // same way as the plain DTO inputs. Anything inside it is handled by RequestAsync, not by
        // this method.
        return await RequestAsync<ImportNewslettersFromFileOutput>(nameof(ImportNewslettersFromFileAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(ImportNewslettersFromFileInputWithStream), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<Ixtetor.Vcp.Content.IRemoteStreamContent> GetImportInvalidNewslettersFileAsync(GetImportInvalidNewslettersFileInput input)
    {
        // Returns stream content for the given input, the same kind of result as the sample-file
        // and CSV calls.
        return await RequestAsync<Ixtetor.Vcp.Content.IRemoteStreamContent>(nameof(GetImportInvalidNewslettersFileAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(GetImportInvalidNewslettersFileInput), input }}).ConfigureAwait(false);
    }
}
