/*
 * Exposes department records over HTTP under the
 * /api/ics/staff-management/base-info/department-info route, handing each action to an injected
 * IDepartmentInfoAppService. Because the controller implements that same interface, its actions
 * mirror the service methods one to one, and each returns the service task without awaiting it.
 * Besides the usual CRUD and paged list, it offers a lookup that narrows departments to one
 * department category id. Apart from the service reference it holds no state, and no call order is
 * needed.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

   [RemoteService(Name = "StaffManagementDepartmentInfo")]
    [Route("/api/ics/staff-management/base-info/department-info")]
    public class DepartmentInfoController : StaffManagementController, IDepartmentInfoAppService
    {
        /// <summary>
        /// Assigned once from the constructor and only read afterwards, so all requests handled by
        /// this instance share the same service.
        /// </summary>
        private readonly IDepartmentInfoAppService _service;

        public DepartmentInfoController(IDepartmentInfoAppService service)
        {
            _service = service;
        }

        /// <summary>
        /// 获取所有部门信息列表
        /// </summary>
        /// <returns>部门信息列表</returns>
        [HttpGet]
        [Route("list")]
        public virtual Task<ListResultDto<DepartmentInfoDto>> GetAllListAsync()
        {
            // GET .../list matches this literal route ahead of the {id} template, so list is never
            // read as a department id.
            return _service.GetAllListAsync();
        }

        /// <summary>
        /// 根据部门分类id查找部门信息列表
        /// </summary>
        /// <param name="departmentCategoryId">部门分类Id</param>
        /// <returns>部门信息列表</returns>
        [HttpGet]
        [Route("list-by-category-id/{departmentCategoryId}")]
        public virtual Task<ListResultDto<DepartmentInfoDto>> GetAllListByCategoryIdAsync(Guid departmentCategoryId)
        {
            // The route has two segments, list-by-category-id and the id, so it cannot clash with
            // the one-segment {id} template. The category id is handed on unchanged. What an id
            // with no departments returns is up to the service.
            return _service.GetAllListByCategoryIdAsync(departmentCategoryId);
        }

        /// <summary>
        /// 创建部门信息
        /// </summary>
        /// <param name="input">创建部门信息输入实体</param>
        /// <returns>部门信息</returns>
        [HttpPost]
        [Route("")]
        public virtual Task<DepartmentInfoDto> CreateAsync(CreateDepartmentInfoDto input)
        {
            // POST on the empty route reaches this action, while GET on the same route reaches
            // GetListAsync.
            return _service.CreateAsync(input);
        }

        /// <summary>
        /// 更新部门信息
        /// </summary>
        /// <param name="id">部门信息ID</param>
        /// <param name="input">更新部门信息输入实体</param>
        /// <returns>部门信息</returns>
        [HttpPut]
        [Route("{id}")]
        public virtual Task<DepartmentInfoDto> UpdateAsync(Guid id, UpdateDepartmentInfoDto input)
        {
            // PUT, DELETE and GET all use {id}, and only the verb separates them. The id from the
            // route and the body input go to the service as two separate arguments.
            return _service.UpdateAsync(id, input);
        }

        /// <summary>
        /// 删除部门信息
        /// </summary>
        /// <param name="id">部门信息ID</param>
        /// <returns></returns>
        [HttpDelete]
        [Route("{id}")]
        public virtual Task DeleteAsync(Guid id)
        {
            return _service.DeleteAsync(id);
        }

        /// <summary>
        /// 获取部门信息
        /// </summary>
        /// <param name="id">部门信息Id</param>
        /// <returns>部门信息</returns>
        [HttpGet]
        [Route("{id}")]
        public virtual Task<DepartmentInfoDto> GetAsync(Guid id)
        {
            return _service.GetAsync(id);
        }

        /// <summary>
        /// 获取部门信息列表
        /// </summary>
        /// <param name="input">获取部门信息列表输入实体</param>
        /// <returns>部门信息列表</returns>
        [HttpGet]
        [Route("")]
        public virtual Task<PagedResultDto<DepartmentInfoDto>> GetListAsync(DepartmentInfoGetListInput input)
        {
            // The paging and filter values arrive in DepartmentInfoGetListInput. This controller
            // adds no defaults or limits of its own.
            return _service.GetListAsync(input);
        }
    }
