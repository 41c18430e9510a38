/*
 * Implements IPageFeedbackAdminAppService as a remote proxy. Each method passes its own name and
 * its arguments, each keyed by declared type, to the inherited RequestAsync and returns the result
 * unchanged. Single-record reads and updates return PageFeedbackDto, listing returns a paged
 * result, settings come back as a list and the export returns stream content. DeleteAsync and
 * UpdateSettingsAsync return only a Task.
 */
using Ixtetor.Vcp.DependencyInjection;

namespace Ixtetor.CmsKit.Admin.PageFeedbacks;

/// <summary>
/// ReplaceServices is set, and the proxy is exposed under both the interface and the concrete
/// class.
/// </summary>
[Dependency(ReplaceServices = true)]
[ExposeServices(typeof(IPageFeedbackAdminAppService), typeof(PageFeedbackAdminClientProxy))]
public class PageFeedbackAdminClientProxy : Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyBase<IPageFeedbackAdminAppService>, IPageFeedbackAdminAppService
{
    public virtual async System.Threading.Tasks.Task<PageFeedbackDto> GetAsync(System.Guid id)
    {
        return await RequestAsync<PageFeedbackDto>(nameof(GetAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(System.Guid), id }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<Ixtetor.Vcp.Application.Dtos.PagedResultDto<PageFeedbackDto>> GetListAsync(GetPageFeedbackListInput input)
    {
        return await RequestAsync<Ixtetor.Vcp.Application.Dtos.PagedResultDto<PageFeedbackDto>>(nameof(GetListAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(GetPageFeedbackListInput), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<PageFeedbackDto> UpdateAsync(System.Guid id, UpdatePageFeedbackDto dto)
    {
        // The second parameter is named dto here, but its entry is keyed by its type,
        // UpdatePageFeedbackDto, not by its name.
        return await RequestAsync<PageFeedbackDto>(nameof(UpdateAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(System.Guid), id }, { typeof(UpdatePageFeedbackDto), dto }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task DeleteAsync(System.Guid id)
    {
        await RequestAsync(nameof(DeleteAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(System.Guid), id }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetEntityTypesAsync()
    {
        // Takes no arguments, so no type-value list is built, and the response is read as a list
        // of strings.
        return await RequestAsync<System.Collections.Generic.List<string>>(nameof(GetEntityTypesAsync)).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<System.Collections.Generic.List<PageFeedbackSettingDto>> GetSettingsAsync()
    {
        return await RequestAsync<System.Collections.Generic.List<PageFeedbackSettingDto>>(nameof(GetSettingsAsync)).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task UpdateSettingsAsync(UpdatePageFeedbackSettingsInput input)
    {
        // Only a Task comes back, so the caller gets no updated settings in return and must call
        // GetSettingsAsync to read them again.
        await RequestAsync(nameof(UpdateSettingsAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(UpdatePageFeedbackSettingsInput), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<Ixtetor.Vcp.Content.IRemoteStreamContent> GetListAsExcelFileAsync(GetPageFeedbackListAsFileInput input)
    {
        // Takes its own export input type, not the GetPageFeedbackListInput that GetListAsync
        // uses.
        return await RequestAsync<Ixtetor.Vcp.Content.IRemoteStreamContent>(nameof(GetListAsExcelFileAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(GetPageFeedbackListAsFileInput), input }}).ConfigureAwait(false);
    }
}
