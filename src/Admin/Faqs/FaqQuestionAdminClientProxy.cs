/*
 * Implements IFaqQuestionAdminAppService by handing each call to the inherited RequestAsync. It
 * passes the method's own name and its arguments, each keyed by its declared type, and returns
 * whatever RequestAsync yields. No method keeps state or inspects its arguments, so what happens
 * on null input, an unknown id or a failed call is decided by RequestAsync.
 */
using Ixtetor.Vcp.DependencyInjection;

namespace Ixtetor.CmsKit.Admin.Faqs;

/// <summary>
/// ReplaceServices is set, and the proxy is exposed under both the interface and this concrete
/// class.
/// </summary>
[Dependency(ReplaceServices = true)]
[ExposeServices(typeof(IFaqQuestionAdminAppService), typeof(FaqQuestionAdminClientProxy))]
public class FaqQuestionAdminClientProxy : Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyBase<IFaqQuestionAdminAppService>, IFaqQuestionAdminAppService
{
    public virtual async System.Threading.Tasks.Task<FaqQuestionDto> GetAsync(System.Guid id)
    {
        // nameof ties the name string to this method, so renaming the method changes what
        // RequestAsync receives. ConfigureAwait(false) keeps the continuation off any captured
        // synchronization context.
        return await RequestAsync<FaqQuestionDto>(nameof(GetAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(System.Guid), id }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<Ixtetor.Vcp.Application.Dtos.PagedResultDto<FaqQuestionDto>> GetListAsync(FaqQuestionListFilterDto input)
    {
        return await RequestAsync<Ixtetor.Vcp.Application.Dtos.PagedResultDto<FaqQuestionDto>>(nameof(GetListAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(FaqQuestionListFilterDto), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<FaqQuestionDto> CreateAsync(CreateFaqQuestionDto input)
    {
        return await RequestAsync<FaqQuestionDto>(nameof(CreateAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(CreateFaqQuestionDto), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<FaqQuestionDto> UpdateAsync(System.Guid id, UpdateFaqQuestionDto input)
    {
        // Entries follow the parameter order, id then input, and each is keyed by its declared
        // type.
        return await RequestAsync<FaqQuestionDto>(nameof(UpdateAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(System.Guid), id }, { typeof(UpdateFaqQuestionDto), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task DeleteAsync(System.Guid id)
    {
        await RequestAsync(nameof(DeleteAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(System.Guid), id }}).ConfigureAwait(false);
    }
}
