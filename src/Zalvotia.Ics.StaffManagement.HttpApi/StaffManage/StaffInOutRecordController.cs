/*
 * Exposes staff in/out record operations over HTTP, each action passing its arguments straight to
 * the injected IStaffInOutRecordAppService and returning that service's task. Besides
 * single-record create, update, delete and get, it offers a bulk POST to in-out-records and both
 * unpaged and paged listings.
 */
using Zalvotia.Ics.StaffManagement.FileManage;
using Zalvotia.Ics.StaffManagement.StaffManage.Dtos;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.StaffManagement.StaffManage
{
    [RemoteService(Name = "StaffManagementStaffInOutRecord")]
    [Route("/api/ics/staff-management/staff-manage/staff-in-out-record")]
    public class StaffInOutRecordController : StaffManagementController, IStaffInOutRecordAppService
    {
        private readonly IStaffInOutRecordAppService _service;

        public StaffInOutRecordController(IStaffInOutRecordAppService service)
        {
            _service = service;
        }

        /// <summary>
        /// GET .../list returns all records unpaged; the literal segment wins over the {id} route,
        /// so "list" is never parsed as an id.
        /// </summary>
        [HttpGet]
        [Route("list")]
        public virtual Task<ListResultDto<StaffInOutRecordDto>> GetAllListAsync()
        {
            return _service.GetAllListAsync();
        }

        /// <summary>
        /// A separate literal route keeps this bulk create apart from the single-record POST on the
        /// empty route below; the records it writes are decided by the service.
        /// </summary>
        [HttpPost]
        [Route("in-out-records")]
        public virtual Task CreateInOutRecords(CreateInOutRecordsDto createInOutRecordsDto)
        {
            return _service.CreateInOutRecords(createInOutRecordsDto);
        }
        [HttpPost]
        [Route("")]
        public virtual Task<StaffInOutRecordDto> CreateAsync(CreateStaffInOutRecordDto input)
        {
            return _service.CreateAsync(input);
        }


        [HttpPut]
        [Route("{id}")]
        public virtual Task<StaffInOutRecordDto> UpdateAsync(Guid id, UpdateStaffInOutRecordDto input)
        {
            return _service.UpdateAsync(id, input);
        }
        [HttpDelete]
        [Route("{id}")]
        public virtual Task DeleteAsync(Guid id)
        {
            return _service.DeleteAsync(id);
        }

        [HttpGet]
        [Route("{id}")]
        public virtual Task<StaffInOutRecordDto> GetAsync(Guid id)
        {
            return _service.GetAsync(id);
        }

        /// <summary>
        /// The paged, filtered listing sits on the empty route, while the "list" route above
        /// returns everything.
        /// </summary>
        [HttpGet]
        [Route("")]
        public virtual Task<PagedResultDto<StaffInOutRecordDto>> GetListAsync(StaffInOutRecordGetListInput input)
        {
            return _service.GetListAsync(input);
        }

    }
}
