// Stand-in for ABP's file-system blob provider: a blob is a file in the container's folder, under the
// path that configuration key BlobStoring:BasePath names (relative to the content root).
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace Volo.Abp.BlobStoring.FileSystem;

public class FileSystemBlobContainer<TContainer> : IBlobContainer<TContainer> where TContainer : class
{
    private readonly string _directory;

    public FileSystemBlobContainer(IConfiguration configuration, IHostEnvironment environment)
    {
        var containerName = typeof(TContainer).GetCustomAttribute<BlobContainerNameAttribute>()?.Name ?? typeof(TContainer).FullName;
        _directory = Path.Combine(environment.ContentRootPath, configuration["BlobStoring:BasePath"] ?? "blobs", containerName);
    }

    public async Task SaveAsync(string name, byte[] bytes)
    {
        Directory.CreateDirectory(_directory);
        // This stub overwrites an existing file. ABP's SaveAsync throws BlobAlreadyExistsException
        // when the blob exists, unless overrideExisting is true.
        await File.WriteAllBytesAsync(GetFilePath(name), bytes);
    }

    public async Task<byte[]> GetAllBytesOrNullAsync(string name)
    {
        return File.Exists(GetFilePath(name)) ? await File.ReadAllBytesAsync(GetFilePath(name)) : null;
    }

    public Task<bool> DeleteAsync(string name)
    {
        var exists = File.Exists(GetFilePath(name));
        File.Delete(GetFilePath(name));
        return Task.FromResult(exists);
    }

    private string GetFilePath(string name)
    {
        return Path.Combine(_directory, Path.GetFileName(name));
    }
}
