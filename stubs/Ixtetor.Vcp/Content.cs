// Replacement for the outside framework Ixtetor.Vcp.
namespace Ixtetor.Vcp.Content;

public interface IRemoteStreamContent : IDisposable
{
    string FileName { get; }

    string ContentType { get; }

    Stream GetStream();
}

public class RemoteStreamContent(Stream stream, string fileName, string contentType = "application/octet-stream") : IRemoteStreamContent
{
    public string FileName { get; } = fileName;

    public string ContentType { get; } = contentType;

    public Stream GetStream() => stream;

    public void Dispose() => stream.Dispose();
}
