/*
 * Implements IPollAdminAppService by passing each method's name and its type-keyed arguments to
 * the inherited RequestAsync and returning the result as is. Create, update and single get all
 * return PollWithDetailsDto, while the list call returns a paged result of PollDto, so list
 * entries and single records have different shapes. Widgets and results have their own return
 * types, and no state is kept between calls.
 */
using Ixtetor.Vcp.DependencyInjection;

namespace Ixtetor.CmsKit.Admin.Polls;

[Dependency(ReplaceServices = true)]
[ExposeServices(typeof(IPollAdminAppService), typeof(PollAdminClientProxy))]
public class PollAdminClientProxy : Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyBase<IPollAdminAppService>, IPollAdminAppService
{
    public virtual async System.Threading.Tasks.Task<Ixtetor.Vcp.Application.Dtos.PagedResultDto<PollDto>> GetListAsync(GetPollListInput input)
    {
        return await RequestAsync<Ixtetor.Vcp.Application.Dtos.PagedResultDto<PollDto>>(nameof(GetListAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(GetPollListInput), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<PollWithDetailsDto> GetAsync(System.Guid id)
    {
        return await RequestAsync<PollWithDetailsDto>(nameof(GetAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(System.Guid), id }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<PollWithDetailsDto> CreateAsync(CreatePollDto input)
    {
        return await RequestAsync<PollWithDetailsDto>(nameof(CreateAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(CreatePollDto), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<PollWithDetailsDto> UpdateAsync(System.Guid id, UpdatePollDto input)
    {
        // Create and update both return PollWithDetailsDto, the same type that GetAsync returns.
        return await RequestAsync<PollWithDetailsDto>(nameof(UpdateAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(System.Guid), id }, { typeof(UpdatePollDto), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task DeleteAsync(System.Guid id)
    {
        await RequestAsync(nameof(DeleteAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(System.Guid), id }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<Ixtetor.Vcp.Application.Dtos.ListResultDto<PollWidgetDto>> GetWidgetsAsync()
    {
        // Takes no parameters, so only the name is sent; the widgets come wrapped in a
        // ListResultDto, not a paged result.
        return await RequestAsync<Ixtetor.Vcp.Application.Dtos.ListResultDto<PollWidgetDto>>(nameof(GetWidgetsAsync)).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<GetResultDto> GetResultAsync(System.Guid id)
    {
        // Takes the poll id like GetAsync but returns a GetResultDto instead of the poll record.
        return await RequestAsync<GetResultDto>(nameof(GetResultAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(System.Guid), id }}).ConfigureAwait(false);
    }
}
