// Stand-in for ABP's IBlobContainer: named byte blobs in the container TContainer.
using System.Threading.Tasks;

namespace Volo.Abp.BlobStoring;

public interface IBlobContainer<TContainer> where TContainer : class
{
    Task SaveAsync(string name, byte[] bytes);

    Task<byte[]> GetAllBytesOrNullAsync(string name);

    Task<bool> DeleteAsync(string name);
}
