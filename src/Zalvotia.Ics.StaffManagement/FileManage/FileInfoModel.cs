/*
 * Describes a stored file by its name, content type and token; each new instance gets a fresh
 * token when it is constructed.
 */
using System;

namespace Zalvotia.Ics.StaffManagement.FileManage;

/// <summary>
/// 文件信息，FileToken 为文件在容器中的名称
/// </summary>
public class FileInfoModel
{
    public string FileName { get; set; }

    public string FileType { get; set; }

    public string FileToken { get; set; }

    public FileInfoModel(string fileName, string fileType)
    {
        FileName = fileName;
        FileType = fileType;
        // The format "N" gives 32 hex digits without hyphens, which serves as the blob name.
        FileToken = Guid.NewGuid().ToString("N");
    }
}
