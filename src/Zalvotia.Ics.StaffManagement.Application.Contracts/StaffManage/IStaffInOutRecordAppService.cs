/*
 * In/out record CRUD contract plus an unpaged full list and a batch create that writes one record
 * per staff id.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.StaffManage.Dtos;

namespace Zalvotia.Ics.StaffManagement.StaffManage;

public interface IStaffInOutRecordAppService : ICrudAppService<StaffInOutRecordDto, Guid, StaffInOutRecordGetListInput, CreateStaffInOutRecordDto, UpdateStaffInOutRecordDto>
{
    Task<ListResultDto<StaffInOutRecordDto>> GetAllListAsync();

    Task CreateInOutRecords(CreateInOutRecordsDto createInOutRecordsDto);
}
