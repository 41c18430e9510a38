/*
 * Implements IPageFeedbackSettingsAppService by forwarding its two calls to the inherited
 * RequestAsync. GetAsync sends only its method name and reads back a CmsKitPageFeedbackSettingDto.
 * UpdateAsync sends the update DTO keyed by its type and returns no value.
 */
using Ixtetor.Vcp.DependencyInjection;

namespace Ixtetor.CmsKit.Admin.PageFeedbacks;

[Dependency(ReplaceServices = true)]
[ExposeServices(typeof(IPageFeedbackSettingsAppService), typeof(PageFeedbackSettingsClientProxy))]
public class PageFeedbackSettingsClientProxy : Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyBase<IPageFeedbackSettingsAppService>, IPageFeedbackSettingsAppService
{
    public virtual async System.Threading.Tasks.Task<CmsKitPageFeedbackSettingDto> GetAsync()
    {
        return await RequestAsync<CmsKitPageFeedbackSettingDto>(nameof(GetAsync)).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task UpdateAsync(UpdateCmsKitPageFeedbackSettingDto input)
    {
        await RequestAsync(nameof(UpdateAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(UpdateCmsKitPageFeedbackSettingDto), input }}).ConfigureAwait(false);
    }
}
