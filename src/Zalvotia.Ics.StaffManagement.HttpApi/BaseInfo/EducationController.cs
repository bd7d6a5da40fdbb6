/*
 * Exposes education records over HTTP under the /api/ics/staff-management/base-info/education
 * route by passing every action to an injected IEducationAppService. The controller implements the
 * same interface, so each action has the exact signature of a service method and returns its task
 * directly. No state is kept beyond that reference, and actions may be called in any order.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

   [RemoteService(Name = "StaffManagementEducation")]
    [Route("/api/ics/staff-management/base-info/education")]
    public class EducationController : StaffManagementController, IEducationAppService
    {
        /// <summary>
        /// Filled by dependency injection when the controller is built and only read afterwards.
        /// </summary>
        private readonly IEducationAppService _service;

        public EducationController(IEducationAppService service)
        {
            _service = service;
        }

        /// <summary>
        /// 获取所有学历信息列表
        /// </summary>
        /// <returns>学历信息列表</returns>
        [HttpGet]
        [Route("list")]
        public virtual Task<ListResultDto<EducationDto>> GetAllListAsync()
        {
            // The literal list segment outranks the {id} template, so GET .../list is not bound as
            // a Guid id.
            return _service.GetAllListAsync();
        }

        /// <summary>
        /// 创建学历信息
        /// </summary>
        /// <param name="input">创建学历信息输入实体</param>
        /// <returns>学历信息</returns>
        [HttpPost]
        [Route("")]
        public virtual Task<EducationDto> CreateAsync(CreateEducationDto input)
        {
            // POST and GET share the empty route; the verb separates creation from the paged list.
            return _service.CreateAsync(input);
        }

        /// <summary>
        /// 更新学历信息
        /// </summary>
        /// <param name="id">学历信息ID</param>
        /// <param name="input">更新学历信息输入实体</param>
        /// <returns>学历信息</returns>
        [HttpPut]
        [Route("{id}")]
        public virtual Task<EducationDto> UpdateAsync(Guid id, UpdateEducationDto input)
        {
            // The id comes from the route and the input from the request. Both reach the service
            // unchanged, with no check here that they agree.
            return _service.UpdateAsync(id, input);
        }

        /// <summary>
        /// 删除学历信息
        /// </summary>
        /// <param name="id">学历信息ID</param>
        /// <returns></returns>
        [HttpDelete]
        [Route("{id}")]
        public virtual Task DeleteAsync(Guid id)
        {
            return _service.DeleteAsync(id);
        }

        /// <summary>
        /// 获取学历信息
        /// </summary>
        /// <param name="id">学历信息Id</param>
        /// <returns>学历信息</returns>
        [HttpGet]
        [Route("{id}")]
        public virtual Task<EducationDto> GetAsync(Guid id)
        {
            // Shares {id} with PUT and DELETE. Returning the service task without await means no
            // extra state machine is built for the call.
            return _service.GetAsync(id);
        }

        /// <summary>
        /// 获取学历信息列表
        /// </summary>
        /// <param name="input">获取学历信息列表输入实体</param>
        /// <returns>学历信息列表</returns>
        [HttpGet]
        [Route("")]
        public virtual Task<PagedResultDto<EducationDto>> GetListAsync(EducationGetListInput input)
        {
            // All paging and filtering is done by the service from EducationGetListInput. This
            // action adds nothing to it.
            return _service.GetListAsync(input);
        }
    }
