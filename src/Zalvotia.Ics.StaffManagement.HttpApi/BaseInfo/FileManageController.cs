/*
 * Serves the staff-management file endpoints: single-file uploads into a persistent local blob
 * container or a temporary one, downloads from both, downloads of bundled resource files, and a
 * chunked ZIP upload that drives a staff import. For the ZIP path, UploadStaffInfoFile stores each
 * chunk on disk under its fid folder. Only the request whose chunk index equals chunks−1 merges
 * the chunks into upload.zip, calls ExtractZipFile and then GetFoldersWithImages, and passes the
 * first Excel file plus the collected images to the staff app service. Uploaded blobs are stored
 * under the FileToken of the FileInfoModel handed back to the caller, and the download endpoints
 * take that model back to find the bytes.
 */
using Zalvotia.Ics.StaffManagement.FileManage;
using Zalvotia.Ics.StaffManagement.StaffManage;
using Zalvotia.Ics.StaffManagement.StaffManage.Dtos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http.Headers;
using System.Net.Mime;
using System.Text;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Auditing;
using Volo.Abp.BlobStoring;
using Volo.Abp.VirtualFileSystem;

namespace Zalvotia.Ics.StaffManagement.BaseInfo
{
    [Route("/api/ics/staff-management/file-manage")]
    public class FileManageController : StaffManagementController
    {
        /// <summary>
        /// Persistent store: images found in the ZIP import and files sent to upload-local-file are
        /// saved here, and both local download endpoints read from it.
        /// </summary>
        private readonly IBlobContainer<LocalFileSystemBlobContainer> _localBlobContainer;
        /// <summary>
        /// Short-lived store: the imported Excel file and files sent to upload-temp-file are saved
        /// here, and DownloadTempFile deletes each blob after reading it.
        /// </summary>
        private readonly IBlobContainer<TempFileSystemBlobContainer> _tempBlobContainer;
        /// <summary>
        /// Resolves the /ResourceFiles/ paths requested through DownloadResourceFile.
        /// </summary>
        private readonly IVirtualFileProvider _virtualFileProvider;
        /// <summary>
        /// Receives the import DTO built at the end of UploadStaffInfoFile, and its string result
        /// becomes the response body.
        /// </summary>
        private readonly IStaffInfoAppService _staffInfoAppService;
        public FileManageController(IBlobContainer<LocalFileSystemBlobContainer> localBlobContainer,
            IBlobContainer<TempFileSystemBlobContainer> tempBlobContainer,
            IVirtualFileProvider virtualFileProvider,
            IStaffInfoAppService staffInfoAppService) {
            _localBlobContainer = localBlobContainer;
            _tempBlobContainer = tempBlobContainer;
            _virtualFileProvider = virtualFileProvider;
            _staffInfoAppService = staffInfoAppService;
        }

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="zipPath"></param>
        /// <param name="extractPath"></param>
        private void ExtractZipFile(string zipPath, string extractPath)
        {
            // Creating the root even for an archive holding only directories lets the caller's
            // Directory.Exists check after extraction succeed.
            if (!Directory.Exists(extractPath))
            {
                Directory.CreateDirectory(extractPath);
            }
            // On .NET Core, GetEncoding("GBK") needs the code-pages provider registered first;
            // entry names in the archive are decoded with that encoding.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            var fullExtractPath = Path.GetFullPath(extractPath);
            using (ZipArchive archive = new ZipArchive(System.IO.File.OpenRead(zipPath), ZipArchiveMode.Read, false, Encoding.GetEncoding("GBK")))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    // Each entry's full path is resolved and the entry is skipped unless it stays
                    // under the extraction root. For example, an entry named ..\x.txt resolves
                    // outside the root and is dropped without an error.
                    string destinationPath = Path.GetFullPath(Path.Combine(extractPath, entry.FullName));
                    if (!destinationPath.StartsWith(fullExtractPath, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // Parent folders are created per entry because an archive need not contain
                    // explicit directory entries before the files inside them.
                    string directoryName = Path.GetDirectoryName(destinationPath)!;
                    if (!string.IsNullOrEmpty(directoryName) && !Directory.Exists(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    // An empty Name marks a directory entry, whose full name ends in a separator
                    // and which has no content to write.
                    if (!string.IsNullOrEmpty(entry.Name))
                    {
                        entry.ExtractToFile(destinationPath, true);  // 覆盖已有文件
                    }
                }
            }
        }

        /// <summary>
        /// 获取文件夹图片信息
        /// </summary>
        /// <param name="rootPath"></param>
        /// <returns></returns>
        private async Task<List<UploadStaffFolderImages>> GetFoldersWithImages(string rootPath)
        {
            // Only first-level subfolders of rootPath are read, so files directly in rootPath and
            // deeper folders are ignored. Each subfolder yields one entry whose ImportKeyField is
            // the folder name.
            var folders = new List<UploadStaffFolderImages>();
            var rootDir = new DirectoryInfo(rootPath);

            // 获取一级子文件夹
            var subDirs = rootDir.GetDirectories();
            foreach (var dir in subDirs)
            {
                var folderImages = new UploadStaffFolderImages
                {
                    ImportKeyField = dir.Name,
                    CardNoImgs = new List<CardNoImg>() // 初始化CardNoImgs列表
                };

                // 筛选图片文件（支持常见图像格式）
                var allowedExtensions = new[] { ".jpg", ".png", ".bmp" }; // 不支持.jpeg
                // The extension is lower-cased before matching, so A.JPG is accepted while .jpeg
                // and .gif files are skipped.
                var imageFiles = dir.EnumerateFiles("*", SearchOption.TopDirectoryOnly)
                                    .Where(file => allowedExtensions.Contains(file.Extension.ToLowerInvariant()))
                                    .ToList();
                // 遍历图片文件
                foreach (var fileInfo in imageFiles)
                {
                    // Every matched image is saved to the local container under its FileToken,
                    // whether or not its base name matches one of the cases below.
                    var fileDto = new FileInfoModel(fileInfo.Name, MimeTypeHelper.GetMimeType(fileInfo.Name),fileInfo.Length);

                    using (var imgStream = new FileStream(fileInfo.FullName, FileMode.Open))
                    {
                        // 存储二进制数据
                        var imageData = await imgStream.GetAllBytesAsync();
                        await _localBlobContainer.SaveAsync(fileDto.FileToken, imageData);
                    }

                    // 根据文件名判断类型
                    var fileName = Path.GetFileNameWithoutExtension(fileInfo.Name);
                    // The base name decides the role. 头像 fills ImgFileModel, and when both 头像.jpg
                    // and 头像.png exist, the one enumerated last wins. The two ID-card names each
                    // add a CardNoImg with IsAbove true or false, and any other name is stored but
                    // not linked.
                    switch (fileName)
                    {
                        case "头像":
                            folderImages.ImgFileModel = fileDto;
                            break;

                        case "身份证头像":
                            var cardPortrait = new CardNoImg();
                            cardPortrait.IsAbove = true;
                            cardPortrait.FileInfoModel = fileDto;
                            folderImages.CardNoImgs.Add(cardPortrait);
                            break;

                        case "身份证徽章":
                            var cardBadge = new CardNoImg();
                            cardBadge.IsAbove = false;
                            cardBadge.FileInfoModel = fileDto;
                            folderImages.CardNoImgs.Add(cardBadge);
                            break;
                    }
                }
                // A folder without images still gets an entry, with a null ImgFileModel and an
                // empty CardNoImgs list.
                folders.Add(folderImages);
            }
            return folders;
        }


        /// <summary>
        /// Expects form fields fid (one folder per upload), chunks (defaults to 1), chunk
        /// (zero-based, defaults to 0) and ft (the import key), plus one file part per request. fid
        /// is rejected if its resolved folder leaves temp\StaffInfo\zip.
        /// </summary>
        [Route("upload-staffInfo-file")]
        [DisableAuditing]
        [Authorize]
        [HttpPost]
        public virtual async Task<string> UploadStaffInfoFile()
        {
            //获取文件参数
            if (Request.Form.Files.Count > 0)
            {
                // 分片编号（fid）
                var fid = (string)Request.Form["fid"]!;
                // 分片总数（chunks）
                var chunks = Request.Form["chunks"].IsNullOrEmpty() ? 1 : Convert.ToInt32((string)Request.Form["chunks"]!);
                //分片编号(从0开始)
                var chunk = Request.Form["chunk"].IsNullOrEmpty() ? 0 : Convert.ToInt32((string)Request.Form["chunk"]!);
                //导入key
                var field = Request.Form["ft"];

                // 保存临时分片文件（建议使用独立存储目录）
                var uploadPath = Directory.GetCurrentDirectory() + "\\temp\\StaffInfo\\zip\\" + fid + "\\";
                // 分片编号不能跳出临时目录
                if (!Path.GetFullPath(uploadPath).StartsWith(Path.GetFullPath(Directory.GetCurrentDirectory() + "\\temp\\StaffInfo\\zip\\"), StringComparison.OrdinalIgnoreCase)) throw new UserFriendlyException("分片编号无效！");
                // 确保目录存在
                if (!Directory.Exists(uploadPath)) Directory.CreateDirectory(uploadPath);
                // 构造临时文件路径：当前文件夹/temp/StaffInfo/zip/{fid}/chunk_{chunk}.temp
                var tempFilePath = $"{uploadPath}chunk_{chunk}.temp";
                // Only the first posted file is stored. Each request carries one chunk, saved as
                // chunk_{chunk}.temp and overwritten if the same index is sent again.
                var excelFile = HttpContext.Request.Form.Files[0];
                await using (var fs = new FileStream(path: tempFilePath, mode: FileMode.Create))
                {
                    await excelFile.CopyToAsync(fs);
                }
                // 最后一个分片合并文件操作
                if (chunk + 1 == chunks)
                {
                    // The merge runs only on the final index. For example, chunks=3 triggers it
                    // when chunk=2 and concatenates chunk_0, chunk_1 and chunk_2 in that order. A
                    // chunk file not yet on disk makes the FileStream open throw, and no import
                    // happens.
                    string zipFile = uploadPath + "upload.zip";
                    using (FileStream fs = new FileStream(zipFile, FileMode.Create))
                    {
                        using (BinaryWriter AddWriter = new BinaryWriter(fs))
                        {
                            //依次追加写入每一个文件
                            for (int i = 0; i < chunks; i++)
                            {
                                using (var tempFile = new FileStream(uploadPath + "chunk_" + i + ".temp", FileMode.Open))
                                {
                                    var allBytes = await tempFile.GetAllBytesAsync();
                                    AddWriter.Write(allBytes);
                                }
                            }
                        }
                    }

                    //解压文件
                    var extractPath = uploadPath + "upload\\";
                    // 清除同一编号上次解压的文件
                    if (Directory.Exists(extractPath)) Directory.Delete(extractPath, true);
                    // The previous extraction for this fid was deleted just above, so stale
                    // folders cannot mix into this import.
                    ExtractZipFile(zipFile, extractPath);
                    //读取文件
                    if (Directory.Exists(extractPath))
                    {
                        // Images are written to blob storage before the Excel file is looked for,
                        // so they stay stored even when the response is the no-Excel message.
                        List<UploadStaffFolderImages> images = await GetFoldersWithImages(extractPath);
                        // 所有Excel文件按优先级顺序
                        string[] excelFiles = Directory.GetFiles(extractPath, "*.xls");
                        // .xls files are looked up first and .xlsx only when that search finds
                        // nothing. Both searches cover the extraction root only, not subfolders.
                        if (excelFiles == null || excelFiles.Length == 0)
                        {
                            excelFiles = Directory.GetFiles(extractPath, "*.xlsx");
                        }
                        if (excelFiles != null && excelFiles.Length > 0)
                        {
                            // When several files match, only the first one returned is imported.
                            string firstExcelFile = excelFiles[0];
                            var fi = new FileInfo(firstExcelFile);
                            // The Excel file gets an empty content type, and the app service
                            // reaches it through the temp container by its FileToken.
                            var fileDto = new FileInfoModel(fi.Name, "", fi.Length);
                            //保存文件到临时文件夹
                            await using (var fs2 = new FileStream(firstExcelFile, FileMode.Open))
                            {
                                var fileBytes = await fs2.GetAllBytesAsync();
                                await _tempBlobContainer.SaveAsync(fileDto.FileToken, fileBytes);
                            }
                            var input = new ImportStaffInfosDto();
                            // field is the raw ft form value, passed on unchanged as the
                            // ImportKey.
                            input.ImportKey = field!;
                            input.ExcelFileInfo = fileDto;
                            input.uploadStaffFolderImages = images;
                            //返回导入结果
                            var content = await _staffInfoAppService.ImportCreateOrUpdateStaffInfos(input);
                            return content;
                        }
                        else { 
                            // Returned when the archive's root folder holds no .xls or .xlsx file.
                            return "无excel文件"; 
                        }

                    }
                    
                }
                // An empty string means the chunk was accepted without an import, which is the
                // response to every non-final chunk.
                return "";
            }
            else
                return "请上传文件！";

        }

        #region 资源文件（网站资源文件）

        /// <summary>
        /// 下载资源文件（模板等）
        /// </summary>
        /// <param name="fileName">文件名称</param>
        [Route("download-resource-file")]
        [DisableAuditing]
        [HttpGet]
        [Authorize]
        public virtual async Task<ActionResult> DownloadResourceFile(string fileName)
        {
            // fileName is placed into the virtual path as given.
            var fileInfo = _virtualFileProvider.GetFileInfo($"/ResourceFiles/{fileName}");

            var provider = new FileExtensionContentTypeProvider();
            // The content type comes from the extension of the physical path, with
            // application/octet-stream as the fallback when the extension is unknown.
            if (!provider.TryGetContentType(fileInfo.PhysicalPath, out var contentType))
            {
                // 设置一个默认的 Content-Type
                contentType = "application/octet-stream"; // 通用二进制流
            }

            using (var stream = fileInfo.CreateReadStream())
            {
                var bytes = await stream.GetAllBytesAsync();
                if (bytes == null)
                {
                    return NotFound("未找到要下载的文件！");
                }
                // The virtual file's Name becomes the download file name.
                return File(bytes, contentType, fileInfo.Name);
            }

        }


        #endregion


        #region 本地持久文件（正式文件）

        /// <summary>
        /// 上传本地持久化文件
        /// </summary>
        [Route("upload-local-file")]
        [DisableAuditing]
        [Authorize]
        [HttpPost]
        public virtual async Task<FileInfoModel> UploadLocalFile()
        {
            try
            {
                // Only the first file of the form is taken.
                var httpFile = Request.Form.Files.First();
                if (httpFile == null)
                {
                    throw new UserFriendlyException("上传文件为空！");
                }
                // 文件最大100M
                if (httpFile.Length > 100 * 1024 * 1024)
                {
                    // The limit is 100 * 1024 * 1024 = 104,857,600 bytes, so a file of exactly
                    // that size passes.
                    throw new UserFriendlyException("上传最大文件为100M");
                }
                // The returned DTO carries the FileToken that clients send back to
                // DownloadLocalFile.
                var fileDto = new FileInfoModel(httpFile.FileName, httpFile.ContentType, httpFile.Length);
                byte[] bytes;
                using(var stream =  httpFile.OpenReadStream())
                {
                    // HTTP 流只能支持一次 Read 操作
                    bytes = stream.GetAllBytes();
                    
                }
                //保存到
                await _localBlobContainer.SaveAsync(fileDto.FileToken, bytes);
                //返回文件结果
                return fileDto;
            }
            catch (UserFriendlyException ex)
            {
                // Only UserFriendlyException is caught and rethrown with its message, so other
                // exceptions propagate unchanged.
                throw new UserFriendlyException(ex.Message);
            }
        }


        [Route("download-local-file")]
        [DisableAuditing]
        [Authorize]
        [HttpGet]
        public virtual async Task<ActionResult> DownloadLocalFile(FileInfoModel file)
        {
            // FileInfoModel is bound from the request, so the client supplies the token, type and
            // name. The type and name are echoed into the response rather than read from storage.
            byte[]? byteFile = await _localBlobContainer.GetAllBytesAsync(file.FileToken);
            if (byteFile == null)
            {
                return NotFound("未找到要下载的文件！");
            }
            return File(byteFile, file.FileType, file.FileName);
        }


        /// <summary>
        /// 下载本地文件，无权限限制
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        [Route("download-local-file-no-permission")]
        [DisableAuditing]
        [HttpGet]
        public virtual async Task<ActionResult> DownloadLocalFileNoPermission(FileInfoModel file)
        {
            // Same lookup and response as DownloadLocalFile, but this action carries no Authorize
            // attribute.
            byte[]? byteFile = await _localBlobContainer.GetAllBytesAsync(file.FileToken);
            if (byteFile == null)
            {
                return NotFound("未找到要下载的文件！");
            }
            return File(byteFile, file.FileType, file.FileName);
        }

        #endregion

        #region 临时文件
        /// <summary>
        /// 上传临时文件
        /// </summary>
        [Route("upload-temp-file")]
        [DisableAuditing]
        [Authorize]
        [HttpPost]
        public virtual async Task<FileInfoModel> UploadTempFile()
        {
            try
            {
                var httpFile = Request.Form.Files.First();
                if (httpFile == null)
                {
                    throw new UserFriendlyException("上传文件为空！");
                }
                // 文件最大100M
                if (httpFile.Length > 100 * 1024 * 1024)
                {
                    throw new UserFriendlyException("上传最大文件为100M");
                }
                // Unlike UploadLocalFile, this call passes no length to the FileInfoModel
                // constructor.
                var fileDto = new FileInfoModel(httpFile.FileName, httpFile.ContentType);
                byte[] bytes;
                using (var stream = httpFile.OpenReadStream())
                {
                    // HTTP 流只能支持一次 Read 操作
                    bytes = stream.GetAllBytes();

                }
                //保存到临时文件
                await _tempBlobContainer.SaveAsync(fileDto.FileToken, bytes);
                //返回文件结果
                return fileDto;
            }
            catch (UserFriendlyException ex)
            {
                throw new UserFriendlyException(ex.Message);
            }
        }

        /// <summary>
        /// 下载临时文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        [Route("download-temp-file")]
        [DisableAuditing]
        [Authorize]
        [HttpGet]
        public virtual async Task<ActionResult> DownloadTempFile(FileInfoModel file)
        {
            // Because the blob is deleted after the read, each temp token serves one download.
            byte[]? fileBytes = await _tempBlobContainer.GetAllBytesAsync(file.FileToken);
            if (fileBytes == null)
            {
                return NotFound("未找到要下载的文件！");
            }
            //删掉文件
            await _tempBlobContainer.DeleteAsync(file.FileToken);
            return File(fileBytes, file.FileType, file.FileName);
        }
        #endregion

    }
}
