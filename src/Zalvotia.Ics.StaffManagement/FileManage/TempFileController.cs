/*
 * Stores uploaded files in the temp blob container and serves them back. Upload saves the bytes
 * under a fresh token and returns the FileInfoModel. Download takes the name, type and token back
 * from the client and uses the token alone to find the bytes.
 */
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.BlobStoring;

namespace Zalvotia.Ics.StaffManagement.FileManage;

/// <summary>
/// 临时文件上传与下载
/// </summary>
[Route("api/app/temp-file")]
public class TempFileController : ControllerBase
{
    private readonly IBlobContainer<TempFileSystemBlobContainer> _tempBlobContainer;

    public TempFileController(IBlobContainer<TempFileSystemBlobContainer> tempBlobContainer)
    {
        _tempBlobContainer = tempBlobContainer;
    }

    [HttpPost("upload")]
    public async Task<FileInfoModel> UploadAsync(IFormFile file)
    {
        var fileInfoModel = new FileInfoModel(file.FileName, file.ContentType);

        // The whole upload is copied into memory, because the bytes are saved as one array.
        using var stream = new MemoryStream();
        await file.CopyToAsync(stream);
        // The blob is keyed by the token, not by the file name, so two uploads of report.xlsx land
        // in separate blobs.
        await _tempBlobContainer.SaveAsync(fileInfoModel.FileToken, stream.ToArray());

        return fileInfoModel;
    }

    [HttpGet("download")]
    public async Task<IActionResult> DownloadAsync(string fileName, string fileType, string fileToken)
    {
        var bytes = await _tempBlobContainer.GetAllBytesOrNullAsync(fileToken);

        // A token with no stored blob gives 404; otherwise the response uses the type and name
        // from the query string, not values from storage.
        return bytes == null ? NotFound() : File(bytes, fileType, fileName);
    }
}
