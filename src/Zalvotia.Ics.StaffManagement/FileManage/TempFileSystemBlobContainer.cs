using Volo.Abp.BlobStoring;

namespace Zalvotia.Ics.StaffManagement.FileManage;

/// <summary>
/// 临时文件容器
/// </summary>
[BlobContainerName("temp-files")]
public class TempFileSystemBlobContainer
{
}
