/*
 * Staff CRUD service that exchanges staff lists as Excel files through the temp blob container.
 * Export writes No, Name and CardNo columns and returns the stored file's description; import
 * reads that layout back, matches rows to staff by number or card number, and creates or updates
 * them.
 */
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Volo.Abp;
using Volo.Abp.BlobStoring;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.StaffManagement.FileManage;
using Zalvotia.Ics.StaffManagement.StaffManage.Dtos;

namespace Zalvotia.Ics.StaffManagement.StaffManage;

public class StaffInfoAppService(IRepository<StaffInfo, Guid> repository, IBlobContainer<TempFileSystemBlobContainer> tempBlobContainer)
    : StaffManagementCrudAppService<StaffInfo, StaffInfoDto, StaffInfoGetListInput, CreateStaffInfoDto, UpdateStaffInfoDto>(repository), IStaffInfoAppService
{
    /// <summary>
    /// Export header, in column order No, Name, CardNo, the order the import reads.
    /// </summary>
    private static readonly string[] ExcelHeader = ["工号", "姓名", "身份证号"];

    /// <summary>
    /// A setting with no value comes back as null despite the string return type.
    /// </summary>
    public virtual async Task<string> GetSettingValue(string settingName) => (await SettingProvider.GetOrNullAsync(settingName))!;

    public virtual async Task<MobileStaffInfoDto> GetNoPermissionAsync(Guid id)
        => ObjectMapper.Map<StaffInfo, MobileStaffInfoDto>(await Repository.GetAsync(id));

    public virtual async Task<FileInfoModel> GetStaffInfosToExcel(StaffInfoGetListInput input)
    {
        // Applies the base filter and sorting but no paging, so every matching staff member is
        // exported regardless of SkipCount and MaxResultCount.
        var staffInfos = ApplySorting(await CreateFilteredQueryAsync(input), input).ToList();
        var workbook = new XSSFWorkbook();
        var sheet = workbook.CreateSheet("人员信息");
        WriteRow(sheet.CreateRow(0), ExcelHeader);
        for (var i = 0; i < staffInfos.Count; i++)
        {
            // Data rows start below the header: three staff fill rows 1 to 3.
            WriteRow(sheet.CreateRow(i + 1), [staffInfos[i].No, staffInfos[i].Name, staffInfos[i].CardNo]);
        }
        using var stream = new MemoryStream();
        workbook.Write(stream);
        var bytes = stream.ToArray();
        var fileInfo = new FileInfoModel("人员信息.xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", bytes.Length);
        // Saved under the token the FileInfoModel constructor generated, so callers fetch it by
        // the returned FileToken.
        await tempBlobContainer.SaveAsync(fileInfo.FileToken, bytes);
        return fileInfo;
    }

    public virtual async Task<string> ImportCreateOrUpdateStaffInfos(ImportStaffInfosDto importStaffInfosDto)
    {
        var bytes = await tempBlobContainer.GetAllBytesAsync(importStaffInfosDto.ExcelFileInfo.FileToken)
            ?? throw new UserFriendlyException("未找到要导入的文件！");
        var sheet = WorkbookFactory.Create(new MemoryStream(bytes)).GetSheetAt(0);
        var byCardNo = importStaffInfosDto.ImportKey == "CardNo";
        // All staff are loaded once and new records are added to this list, so a later row with
        // the same key updates the record just created.
        var staffInfos = await Repository.GetListAsync();
        int created = 0, updated = 0;
        // Row 0 is the header; LastRowNum is the zero-based index of the last row, hence <=.
        for (var i = 1; i <= sheet.LastRowNum; i++)
        {
            var row = sheet.GetRow(i);
            string? Cell(int column) => row?.GetCell(column)?.ToString()?.Trim();
            var key = byCardNo ? Cell(2) : Cell(0);
            // Rows with a blank key are skipped and counted nowhere.
            if (string.IsNullOrEmpty(key))
            {
                continue;
            }
            var staffInfo = staffInfos.FirstOrDefault(x => (byCardNo ? x.CardNo : x.No) == key);
            var isNew = staffInfo == null;
            staffInfo ??= new StaffInfo();
            // Existing records get all three columns overwritten, even with empty cells; a missing
            // name becomes "".
            staffInfo.No = Cell(0);
            staffInfo.Name = Cell(1) ?? "";
            staffInfo.CardNo = Cell(2);
            var images = importStaffInfosDto.uploadStaffFolderImages.FirstOrDefault(x => x.ImportKeyField == key);
            // Without a matching image entry the stored photo and card images stay as they were.
            if (images != null)
            {
                staffInfo.ImgFileModel = images.ImgFileModel;
                staffInfo.CardNoImgs = images.CardNoImgs;
            }
            if (isNew)
            {
                staffInfos.Add(await Repository.InsertAsync(staffInfo));
                created++;
            }
            else
            {
                await Repository.UpdateAsync(staffInfo);
                updated++;
            }
        }
        return $"导入完成：新增{created}条，更新{updated}条";
    }

    private static void WriteRow(IRow row, string?[] values)
    {
        for (var i = 0; i < values.Length; i++)
        {
            row.CreateCell(i).SetCellValue(values[i]);
        }
    }
}
