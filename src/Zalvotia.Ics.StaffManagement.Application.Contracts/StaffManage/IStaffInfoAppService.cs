/*
 * Staff CRUD contract plus a setting read, a reduced lookup by id, an Excel export of the
 * filtered, sorted list and an Excel import.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.FileManage;
using Zalvotia.Ics.StaffManagement.StaffManage.Dtos;

namespace Zalvotia.Ics.StaffManagement.StaffManage;

public interface IStaffInfoAppService : ICrudAppService<StaffInfoDto, Guid, StaffInfoGetListInput, CreateStaffInfoDto, UpdateStaffInfoDto>
{
    Task<ListResultDto<StaffInfoDto>> GetAllListAsync();

    Task<string> GetSettingValue(string settingName);

    Task<MobileStaffInfoDto> GetNoPermissionAsync(Guid id);

    Task<FileInfoModel> GetStaffInfosToExcel(StaffInfoGetListInput input);

    /// <summary>
    /// Returns a message with the counts of created and updated rows.
    /// </summary>
    Task<string> ImportCreateOrUpdateStaffInfos(ImportStaffInfosDto importStaffInfosDto);
}
