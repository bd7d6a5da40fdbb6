// Stand-in for ABP Framework: the virtual file system over embedded files.
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;

namespace Volo.Abp.VirtualFileSystem;

public interface IVirtualFileProvider : IFileProvider;

public class AbpVirtualFileSystemOptions
{
    public VirtualFileSetList FileSets { get; } = [];
}

public class VirtualFileSetList : List<IFileProvider>
{
    /// <summary>
    /// Accepts no base namespace or folder, unlike ABP's AddEmbedded.
    /// </summary>
    public void AddEmbedded<T>() => Add(new EmbeddedFileProvider(typeof(T).Assembly));
}

public class VirtualFileProvider(IOptions<AbpVirtualFileSystemOptions> options) : IVirtualFileProvider
{
    private readonly CompositeFileProvider _provider = new(options.Value.FileSets);

    public IFileInfo GetFileInfo(string subpath) => _provider.GetFileInfo(subpath);

    public IDirectoryContents GetDirectoryContents(string subpath) => _provider.GetDirectoryContents(subpath);

    public IChangeToken Watch(string filter) => _provider.Watch(filter);
}
