// Replacement for the outside framework Ixtetor.Vcp.
using System.Reflection;

namespace Ixtetor.Vcp.VirtualFileSystem;

public class VcpVirtualFileSystemOptions
{
    public VirtualFileSetList FileSets { get; } = new();
}

public class VirtualFileSetList : List<Assembly>
{
    public void AddEmbedded<T>() => Add(typeof(T).Assembly);
}
