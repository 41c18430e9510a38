/*
 * Implements IUrlShortingAdminAppService with list, get, create, update and delete calls. Each
 * call hands its method name and its arguments, keyed by declared type, to the inherited
 * RequestAsync. Every call that returns data returns ShortenedUrlDto or a paged result of it,
 * while DeleteAsync returns only a Task.
 */
using Ixtetor.Vcp.DependencyInjection;

namespace Ixtetor.CmsKit.Admin.UrlShorting;

/// <summary>
/// ReplaceServices is set, and both the interface and this class are listed as exposed types.
/// </summary>
[Dependency(ReplaceServices = true)]
[ExposeServices(typeof(IUrlShortingAdminAppService), typeof(UrlShortingAdminClientProxy))]
public class UrlShortingAdminClientProxy : Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyBase<IUrlShortingAdminAppService>, IUrlShortingAdminAppService
{
    public virtual async System.Threading.Tasks.Task<Ixtetor.Vcp.Application.Dtos.PagedResultDto<ShortenedUrlDto>> GetListAsync(GetShortenedUrlListInput input)
    {
        return await RequestAsync<Ixtetor.Vcp.Application.Dtos.PagedResultDto<ShortenedUrlDto>>(nameof(GetListAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(GetShortenedUrlListInput), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<ShortenedUrlDto> GetAsync(System.Guid id)
    {
        return await RequestAsync<ShortenedUrlDto>(nameof(GetAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(System.Guid), id }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<ShortenedUrlDto> CreateAsync(CreateShortenedUrlDto input)
    {
        return await RequestAsync<ShortenedUrlDto>(nameof(CreateAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(CreateShortenedUrlDto), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task<ShortenedUrlDto> UpdateAsync(System.Guid id, UpdateShortenedUrlDto input)
    {
        // The id and the update DTO go in as two entries, in parameter order. Each type appears
        // only once, so keying by type keeps the two apart.
        return await RequestAsync<ShortenedUrlDto>(nameof(UpdateAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(System.Guid), id }, { typeof(UpdateShortenedUrlDto), input }}).ConfigureAwait(false);
    }

    public virtual async System.Threading.Tasks.Task DeleteAsync(System.Guid id)
    {
        // Uses the untyped RequestAsync because the interface method returns no value.
        await RequestAsync(nameof(DeleteAsync), new Ixtetor.Vcp.Http.Client.ClientProxying.ClientProxyRequestTypeValue{{ typeof(System.Guid), id }}).ConfigureAwait(false);
    }
}
