/*
 * Exposes staff-info operations over HTTP by forwarding every action to the injected
 * IStaffInfoAppService, adding nothing beyond routing and binding. Besides create, read, update
 * and delete, it offers a setting lookup, a mobile view by id, an Excel export returning a
 * FileInfoModel, and a bulk import that creates or updates staff.
 */
using System;
using Microsoft.AspNetCore.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.StaffManage.Dtos;

namespace Zalvotia.Ics.StaffManagement.StaffManage
{
    [RemoteService(Name = "StaffManagementStaffInfo")]
    [Route("/api/ics/staff-management/staff-manage/staff-info")]
    public class StaffInfoController : StaffManagementController, IStaffInfoAppService
    {
        private readonly IStaffInfoAppService _service;

        public StaffInfoController(IStaffInfoAppService service)
        {
            _service = service;
        }

        /// <summary>
        /// As a simple parameter on a GET, settingName binds from the query string, and the
        /// setting's value comes back as a plain string.
        /// </summary>
        [HttpGet]
        [Route("setting-value")]
        public virtual Task<string> GetSettingValue(string settingName)
        {
            return _service.GetSettingValue(settingName);
        }

        [HttpGet]
        [Route("")]
        public virtual Task<PagedResultDto<StaffInfoDto>> GetListAsync(StaffInfoGetListInput input)
        {
            return _service.GetListAsync(input);
        }
        [HttpGet]
        [Route("list")]
        public virtual Task<ListResultDto<StaffInfoDto>> GetAllListAsync()
        {
            return _service.GetAllListAsync();
        }

        /// <summary>
        /// Only this action marks its DTO [FromBody], so the request JSON fills CreateStaffInfoDto.
        /// </summary>
        [HttpPost]
        [Route("")]
        public virtual Task<StaffInfoDto> CreateAsync([FromBody]CreateStaffInfoDto input)
        {
            return _service.CreateAsync(input);
        }

        [HttpGet]
        [Route("{id}")]
        public virtual Task<StaffInfoDto> GetAsync(Guid id)
        {
            return _service.GetAsync(id);
        }


        /// <summary>
        /// The extra literal segment keeps this route apart from GET {id}. It returns the narrower
        /// MobileStaffInfoDto, and any permission handling is left to the service.
        /// </summary>
        [HttpGet]
        [Route("{id}/no-permission")]
        public virtual Task<MobileStaffInfoDto> GetNoPermissionAsync(Guid id)
        {
            return _service.GetNoPermissionAsync(id);
        }


        [HttpPut]
        [Route("{id}")]
        public virtual Task<StaffInfoDto> UpdateAsync(Guid id, UpdateStaffInfoDto input)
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
        [Route("staff-infos-to-excel")]
        public virtual Task<FileManage.FileInfoModel> GetStaffInfosToExcel(StaffInfoGetListInput input)
        {
            return _service.GetStaffInfosToExcel(input);
        }
        /// <summary>
        /// Unlike the other actions this method is not virtual, so a derived controller cannot
        /// override it.
        /// </summary>
        [HttpPost]
        [Route("import-create-or-update-staff-infos")]
        public Task<string> ImportCreateOrUpdateStaffInfos(ImportStaffInfosDto importStaffInfosDto)
        {
            return _service.ImportCreateOrUpdateStaffInfos(importStaffInfosDto);
        }
    }
}
