// Stand-in for ABP Framework: blob containers stored on the file system as <BasePath>/<container>/<name>.
using System.Reflection;
using Microsoft.Extensions.Options;

namespace Volo.Abp.BlobStoring;

[AttributeUsage(AttributeTargets.Class)]
public class BlobContainerNameAttribute(string name) : Attribute
{
    public string Name { get; } = name;
}

public interface IBlobContainer<TContainer> where TContainer : class
{
    Task SaveAsync(string name, byte[] bytes);

    Task<byte[]?> GetAllBytesAsync(string name);

    Task<bool> DeleteAsync(string name);
}

public class AbpBlobStoringOptions
{
    public BlobContainerConfigurations Containers { get; } = new();
}

public class BlobContainerConfigurations
{
    public BlobContainerConfiguration Default { get; } = new();

    public BlobContainerConfigurations ConfigureDefault(Action<BlobContainerConfiguration> configureAction)
    {
        configureAction(Default);
        return this;
    }
}

public class BlobContainerConfiguration
{
    public FileSystemBlobProviderConfiguration FileSystem { get; } = new();

    public BlobContainerConfiguration UseFileSystem(Action<FileSystemBlobProviderConfiguration> fileSystemConfigureAction)
    {
        fileSystemConfigureAction(FileSystem);
        return this;
    }
}

public class FileSystemBlobProviderConfiguration
{
    public string BasePath { get; set; } = "";
}

public class FileSystemBlobContainer<TContainer>(IOptions<AbpBlobStoringOptions> options) : IBlobContainer<TContainer> where TContainer : class
{
    /// <summary>
    /// The path leaves out ABP's host or tenant folder before the container name.
    /// </summary>
    private readonly string _folder = Path.Combine(options.Value.Containers.Default.FileSystem.BasePath,
        typeof(TContainer).GetCustomAttribute<BlobContainerNameAttribute>()?.Name ?? typeof(TContainer).FullName!);

    public async Task SaveAsync(string name, byte[] bytes)
    {
        Directory.CreateDirectory(_folder);
        // Overwrites an existing blob, while ABP refuses one unless overriding is asked for.
        await File.WriteAllBytesAsync(PathOf(name), bytes);
    }

    /// <summary>
    /// A missing blob gives null here, while ABP's GetAllBytesAsync throws instead.
    /// </summary>
    public async Task<byte[]?> GetAllBytesAsync(string name) => File.Exists(PathOf(name)) ? await File.ReadAllBytesAsync(PathOf(name)) : null;

    public Task<bool> DeleteAsync(string name)
    {
        var exists = File.Exists(PathOf(name));
        File.Delete(PathOf(name));
        return Task.FromResult(exists);
    }

    private string PathOf(string name) => Path.Combine(_folder, name);
}
