/*
 * Excel export, Excel and zip import, and template download tests for staff, sent through a
 * signed-in client. NPOI builds workbooks in memory and reads them back, and a ZipArchive packs an
 * optional workbook with per-folder photos. UploadZipAsync sends that zip in one or more chunks
 * under a shared fid, and only the last chunk's answer is returned. Staff rows from other tests
 * share the database, so each check picks its rows by number or card number.
 */
using System.IO.Compression;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Zalvotia.Ics.StaffManagement;

public class StaffExcelTests(StaffManagementFactory factory) : IClassFixture<StaffManagementFactory>
{
    private const string Api = "/api/ics/staff-management/";
    private readonly HttpClient _client = factory.CreateSignedInClient();

    /// <summary>
    /// Writes the three-column header row at index 0 and each given row below it. This is the same
    /// header that the export writes and the template holds, and its columns map to no, name and
    /// cardNo.
    /// </summary>
    private static byte[] Excel(params string[][] rows)
    {
        var workbook = new XSSFWorkbook();
        var sheet = workbook.CreateSheet();
        foreach (var (values, index) in rows.Prepend(["工号", "姓名", "身份证号"]).Select((values, index) => (values, index)))
        {
            var row = sheet.CreateRow(index);
            for (var i = 0; i < values.Length; i++)
            {
                row.CreateCell(i).SetCellValue(values[i]);
            }
        }
        using var stream = new MemoryStream();
        workbook.Write(stream);
        return stream.ToArray();
    }

    /// <summary>
    /// Reads every row of the first sheet as its cell strings, from row 0 through LastRowNum.
    /// </summary>
    private static List<string[]> Rows(byte[] excel)
    {
        var sheet = WorkbookFactory.Create(new MemoryStream(excel)).GetSheetAt(0);
        return Enumerable.Range(0, sheet.LastRowNum + 1).Select(i => sheet.GetRow(i).Cells.Select(c => c.ToString()!).ToArray()).ToList();
    }

    private async Task<List<JsonElement>> StaffAsync()
        => (await _client.GetAsync(Api + "staff-manage/staff-info/list").JsonAsync()).GetProperty("items").EnumerateArray().ToList();

    /// <summary>
    /// The chunk size is rounded up so the last chunk takes the rest. For example, 1001 bytes in 2
    /// chunks gives 501 and then 500. Each part also carries fid, the chunk count, its index and
    /// the import key as "ft".
    /// </summary>
    private async Task<string> UploadZipAsync(string importKey, byte[] zip, int chunks, string? fid = null)
    {
        fid ??= Guid.NewGuid().ToString("N");
        var answer = "";
        var size = (zip.Length + chunks - 1) / chunks;
        for (var chunk = 0; chunk < chunks; chunk++)
        {
            var form = FileManageTests.Form(zip.Skip(chunk * size).Take(size).ToArray(), "staff.zip");
            form.Add(new StringContent(fid), "fid");
            form.Add(new StringContent(chunks.ToString()), "chunks");
            form.Add(new StringContent(chunk.ToString()), "chunk");
            form.Add(new StringContent(importKey), "ft");
            // Only the final chunk's answer is kept, because that is where the import result
            // appears.
            answer = await (await _client.PostAsync(Api + "file-manage/upload-staffInfo-file", form)).Content.ReadAsStringAsync();
        }
        return answer;
    }

    /// <summary>
    /// With a null workbook, the archive has photos only. Each folder gets three jpg entries whose
    /// bytes are the entry path's own text, so a later download can be matched to its path.
    /// </summary>
    private static byte[] Zip(byte[]? excel, params string[] folders)
    {
        using var stream = new MemoryStream();
        using (var archive = new ZipArchive(stream, ZipArchiveMode.Create))
        {
            if (excel != null)
            {
                using var entry = archive.CreateEntry("人员.xlsx").Open();
                entry.Write(excel);
            }
            foreach (var file in folders.SelectMany(folder => new[] { "头像", "身份证头像", "身份证徽章" }.Select(name => $"{folder}/{name}.jpg")))
            {
                using var entry = archive.CreateEntry(file).Open();
                entry.Write(System.Text.Encoding.UTF8.GetBytes(file));
            }
        }
        return stream.ToArray();
    }

    [Fact]
    public async Task Staff_are_exported_to_excel_in_the_requested_order()
    {
        await _client.PostAsJsonAsync(Api + "staff-manage/staff-info", new { no = "E1", name = "导出甲", cardNo = "C-E1" });
        await _client.PostAsJsonAsync(Api + "staff-manage/staff-info", new { no = "E2", name = "导出乙" });
        // The export answers with a temp-file descriptor, and that descriptor is then fetched
        // through download-temp-file.
        var file = await _client.GetAsync(Api + "staff-manage/staff-info/staff-infos-to-excel?Sorting=No desc").JsonAsync();

        var rows = Rows(await _client.GetByteArrayAsync(Api + "file-manage/download-temp-file" + FileManageTests.Query(file)));
        Assert.Equal(["工号", "姓名", "身份证号"], rows[0]);
        // Only rows whose number starts with E belong to this test. Sorting by No descending puts
        // E2 first, and its missing card number is written as an empty cell.
        var exported = rows.Skip(1).Where(r => r[0].StartsWith('E')).ToList();
        Assert.Equal(["E2", "导出乙", ""], exported[0]);
        Assert.Equal(["E1", "导出甲", "C-E1"], exported[1]);
    }

    [Fact]
    public async Task Import_updates_staff_matched_by_the_key_and_creates_the_others()
    {
        await _client.PostAsJsonAsync(Api + "staff-manage/staff-info", new { no = "I1", name = "旧名", cardNo = "C-I1" });
        async Task<string> ImportAsync(string importKey, byte[] excel)
        {
            var file = await _client.PostAsync(Api + "file-manage/upload-temp-file", FileManageTests.Form(excel, "import.xlsx")).JsonAsync();
            var input = new { importKey, excelFileInfo = file };
            return await (await _client.PostAsJsonAsync(Api + "staff-manage/staff-info/import-create-or-update-staff-infos", input)).Content.ReadAsStringAsync();
        }

        // Keyed by CardNo, C-I1 matches the existing staff and is updated with a new no and name,
        // while C-I2 is created. The row with an empty card number is skipped, which gives one
        // created, one updated and no I3.
        var answer = await ImportAsync("CardNo", Excel(["I1-new", "新名", "C-I1"], ["I2", "新人", "C-I2"], ["I3", "无证", ""]));
        Assert.Contains("新增1条", answer);
        Assert.Contains("更新1条", answer);
        var staff = await StaffAsync();
        Assert.Equal("新名", Assert.Single(staff, s => s.GetProperty("cardNo").GetString() == "C-I1").GetProperty("name").GetString());
        Assert.DoesNotContain(staff, s => s.GetProperty("no").GetString() == "I3");

        // Keyed by No, I2 is updated. I4 is created even with an empty card number, since only the
        // key column has to match.
        answer = await ImportAsync("No", Excel(["I2", "按工号", "C-I2"], ["I4", "又一人", ""]));
        Assert.Contains("新增1条", answer);
        Assert.Contains("更新1条", answer);
        Assert.Equal("按工号", Assert.Single(await StaffAsync(), s => s.GetProperty("no").GetString() == "I2").GetProperty("name").GetString());
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public async Task Zip_upload_imports_staff_with_their_photos(int chunks)
    {
        var cardNo = $"Z-{chunks}";
        // The photo folder is named after the card number, the import key, which is how the photos
        // reach this staff row.
        Assert.Contains("新增1条", await UploadZipAsync("CardNo", Zip(Excel([$"Z{chunks}", "照片", cardNo]), cardNo), chunks));

        var staff = Assert.Single(await StaffAsync(), s => s.GetProperty("cardNo").GetString() == cardNo);
        Assert.Equal("image/jpeg", staff.GetProperty("imgFileModel").GetProperty("fileType").GetString());
        var cardImages = staff.GetProperty("cardNoImgs").EnumerateArray().ToList();
        // The two card images should have one isAbove true and one false. Sorting the flags makes
        // the comparison independent of their order.
        Assert.Equal([false, true], cardImages.Select(c => c.GetProperty("isAbove").GetBoolean()).Order());
        var above = cardImages.Single(c => c.GetProperty("isAbove").GetBoolean()).GetProperty("fileInfoModel");
        // The above image is stored as a local file whose content is the text Zip wrote for that
        // path.
        Assert.Equal($"{cardNo}/身份证头像.jpg", await _client.GetStringAsync(Api + "file-manage/download-local-file" + FileManageTests.Query(above)));
    }

    [Fact]
    public async Task Zip_upload_without_sign_in_file_or_excel_is_answered()
    {
        // This form has a fid but no file part. The anonymous client gets 401, while the signed-in
        // client gets a plain-text message.
        var form = new MultipartFormDataContent { { new StringContent("x"), "fid" } };
        Assert.Equal(HttpStatusCode.Unauthorized, (await factory.CreateClient().PostAsync(Api + "file-manage/upload-staffInfo-file", form)).StatusCode);
        Assert.Equal("请上传文件！", await (await _client.PostAsync(Api + "file-manage/upload-staffInfo-file", form)).Content.ReadAsStringAsync());
        // A zip without a workbook is answered with its own message rather than a failure status.
        Assert.Equal("无excel文件", await UploadZipAsync("No", Zip(null, "N1"), 1));

        var fid = Guid.NewGuid().ToString("N");
        Assert.Contains("新增1条", await UploadZipAsync("No", Zip(Excel(["N2", "重传", ""]), "N2"), 1, fid));
        // Reusing the fid of a finished import with a zip that has no workbook still answers "no
        // excel". The earlier upload's workbook is not picked up under that fid.
        Assert.Equal("无excel文件", await UploadZipAsync("No", Zip(null, "N1"), 1, fid));
    }

    [Fact]
    public async Task Import_template_is_served_from_the_resource_files()
    {
        // The template is fetched by its escaped file name and holds only the header row.
        var template = await _client.GetByteArrayAsync(Api + "file-manage/download-resource-file?fileName=" + Uri.EscapeDataString("人员信息导入模板.xlsx"));
        Assert.Equal([["工号", "姓名", "身份证号"]], Rows(template));
    }
}
