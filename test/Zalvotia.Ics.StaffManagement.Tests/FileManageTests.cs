/*
 * Integration tests for the file-manage endpoints, run through the shared test host. They check
 * signed-in upload and download of local files, the download route that skips the permission
 * check, one-time temp files and the upload size limit. The static Form and Query helpers build
 * the multipart upload body and the download query string, and StaffExcelTests reuses both.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace Zalvotia.Ics.StaffManagement;

public class FileManageTests(StaffManagementFactory factory) : IClassFixture<StaffManagementFactory>
{
    private const string Api = "/api/ics/staff-management/file-manage/";
    /// <summary>
    /// Carries a bearer token from the factory, so requests pass the sign-in check.
    /// </summary>
    private readonly HttpClient _client = factory.CreateSignedInClient();

    /// <summary>
    /// Puts the bytes in a multipart part named "file" with the given file name. The content type
    /// defaults to application/octet-stream.
    /// </summary>
    public static MultipartFormDataContent Form(byte[] bytes, string fileName, string contentType = "application/octet-stream")
    {
        var file = new ByteArrayContent(bytes);
        file.Headers.ContentType = new(contentType);
        return new MultipartFormDataContent { { file, "file", fileName } };
    }

    /// <summary>
    /// Rebuilds the download query from the JSON an upload returns. Type and name are escaped
    /// because values such as text/plain hold a slash, while the token is inserted as it stands.
    /// </summary>
    public static string Query(JsonElement file)
        => $"?FileToken={file.GetProperty("fileToken")}&FileType={Uri.EscapeDataString(file.GetProperty("fileType").GetString()!)}&FileName={Uri.EscapeDataString(file.GetProperty("fileName").GetString()!)}";

    [Fact]
    public async Task Local_file_is_uploaded_and_downloaded_behind_the_sign_in()
    {
        var anonymous = factory.CreateClient();
        // A client without a token is refused with 401 before anything is stored.
        Assert.Equal(HttpStatusCode.Unauthorized, (await anonymous.PostAsync(Api + "upload-local-file", Form([1], "a.txt"))).StatusCode);
        var file = await _client.PostAsync(Api + "upload-local-file", Form([1, 2, 3], "notes.txt", "text/plain")).JsonAsync();
        Assert.Equal(3, file.GetProperty("fileLength").GetInt32());

        var download = await _client.GetAsync(Api + "download-local-file" + Query(file));
        Assert.Equal([1, 2, 3], await download.Content.ReadAsByteArrayAsync());
        Assert.Equal("text/plain", download.Content.Headers.ContentType!.MediaType);
        Assert.Equal("notes.txt", download.Content.Headers.ContentDisposition!.FileName);
        // The same download is refused without a token. The no-permission route below serves the
        // same bytes anonymously.
        Assert.Equal(HttpStatusCode.Unauthorized, (await anonymous.GetAsync(Api + "download-local-file" + Query(file))).StatusCode);
        Assert.Equal([1, 2, 3], await anonymous.GetByteArrayAsync(Api + "download-local-file-no-permission" + Query(file)));

        // A token no upload produced gives 404, and the message is in the body.
        var unknown = await _client.GetAsync(Api + "download-local-file?FileToken=unknown&FileType=text/plain&FileName=x.txt");
        Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
        Assert.Contains("未找到要下载的文件！", await unknown.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Temp_file_is_downloaded_once()
    {
        var file = await _client.PostAsync(Api + "upload-temp-file", Form([7, 8], "once.bin")).JsonAsync();
        Assert.Equal([7, 8], await _client.GetByteArrayAsync(Api + "download-temp-file" + Query(file)));
        // The first temp download succeeds and the second gives 404, so a temp file can be fetched
        // only once.
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync(Api + "download-temp-file" + Query(file))).StatusCode);
    }

    [Fact]
    public async Task File_over_100M_is_refused_with_a_friendly_message()
    {
        // 100 * 1024 * 1024 + 1 = 104,857,601 bytes, one byte over the limit. It is answered with
        // 403 and a JSON error.message rather than a plain rejection.
        var response = await _client.PostAsync(Api + "upload-temp-file", Form(new byte[100 * 1024 * 1024 + 1], "big.bin"));
        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
        var error = await response.Content.ReadFromJsonAsync<JsonElement>();
        Assert.Equal("上传最大文件为100M", error.GetProperty("error").GetProperty("message").GetString());
    }
}
