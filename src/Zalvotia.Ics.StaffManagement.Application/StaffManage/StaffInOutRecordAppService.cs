/*
 * In/out record CRUD service adding a batch insert that stamps many staff with one direction and
 * time.
 */
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.StaffManagement.StaffManage.Dtos;

namespace Zalvotia.Ics.StaffManagement.StaffManage;

public class StaffInOutRecordAppService(IRepository<StaffInOutRecord, Guid> repository)
    : StaffManagementCrudAppService<StaffInOutRecord, StaffInOutRecordDto, StaffInOutRecordGetListInput, CreateStaffInOutRecordDto, UpdateStaffInOutRecordDto>(repository), IStaffInOutRecordAppService
{
    /// <summary>
    /// One record per id, inserted together; an empty list inserts nothing, duplicate ids yield
    /// duplicate records, and ids are not checked against staff.
    /// </summary>
    public virtual Task CreateInOutRecords(CreateInOutRecordsDto createInOutRecordsDto)
        => Repository.InsertManyAsync(createInOutRecordsDto.StaffInfoIds.Select(staffInfoId => new StaffInOutRecord
        {
            StaffInfoId = staffInfoId,
            IsIn = createInOutRecordsDto.IsIn,
            InOutTime = createInOutRecordsDto.InOutTime
        }));
}
