/*
 * Defines the admin contract for shortened URLs, each mapping a source to a target, with list,
 * read, create, update and delete. An update can change only the target, because
 * UpdateShortenedUrlDto has no Source.
 */
namespace Ixtetor.CmsKit.Admin.UrlShorting;

public interface IUrlShortingAdminAppService : IApplicationService
{
    Task<PagedResultDto<ShortenedUrlDto>> GetListAsync(GetShortenedUrlListInput input);

    Task<ShortenedUrlDto> GetAsync(Guid id);

    Task<ShortenedUrlDto> CreateAsync(CreateShortenedUrlDto input);

    Task<ShortenedUrlDto> UpdateAsync(Guid id, UpdateShortenedUrlDto input);

    Task DeleteAsync(Guid id);
}

public class ShortenedUrlDto
{
    public Guid Id { get; set; }

    public string Source { get; set; }

    public string Target { get; set; }
}

public class CreateShortenedUrlDto
{
    public string Source { get; set; }

    public string Target { get; set; }
}

public class UpdateShortenedUrlDto
{
    public string Target { get; set; }
}

public class GetShortenedUrlListInput
{
    public string Filter { get; set; }
}
