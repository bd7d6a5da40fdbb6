/*
 * Exposes department category operations over HTTP under the
 * /api/ics/staff-management/base-info/department-category route by passing each action straight to
 * an injected IDepartmentCategoryAppService. The controller implements the same interface as the
 * service it wraps, so every action keeps the signature of the matching service method and returns
 * that method's task unchanged. It keeps no state besides the service reference, and no call order
 * is needed between actions.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

   [RemoteService(Name = "StaffManagementDepartmentCategory")]
    [Route("/api/ics/staff-management/base-info/department-category")]
    public class DepartmentCategoryController : StaffManagementController, IDepartmentCategoryAppService
    {
        /// <summary>
        /// Set once by dependency injection in the constructor; every action reads it and none
        /// replaces it.
        /// </summary>
        private readonly IDepartmentCategoryAppService _service;

        public DepartmentCategoryController(IDepartmentCategoryAppService service)
        {
            _service = service;
        }

        /// <summary>
        /// 获取所有部门分类列表
        /// </summary>
        /// <returns>部门分类列表</returns>
        [HttpGet]
        [Route("list")]
        public virtual Task<ListResultDto<DepartmentCategoryDto>> GetAllListAsync()
        {
            // The literal segment list ranks above the {id} template in routing, so GET .../list
            // lands here and not in GetAsync. The task is returned without awaiting, so a faulted
            // task reaches the caller as the service produced it.
            return _service.GetAllListAsync();
        }

        /// <summary>
        /// 根据分类编号查找Id
        /// </summary>
        /// <param name="no">分类编号</param>
        /// <returns>分类Id</returns>
        [HttpPost]
        [Route("query-id-by-no")]
        public virtual Task<Guid> QueryIdByNoAsync(string no)
        {
            // The no value is passed through unchanged. Whether an empty or unknown number yields
            // an empty Guid or an error is decided by the service.
            return _service.QueryIdByNoAsync(no);
        }

        /// <summary>
        /// 创建部门分类
        /// </summary>
        /// <param name="input">创建部门分类输入实体</param>
        /// <returns>部门分类</returns>
        [HttpPost]
        [Route("")]
        public virtual Task<DepartmentCategoryDto> CreateAsync(CreateDepartmentCategoryDto input)
        {
            // Shares the empty route with GetListAsync; POST selects this action and GET selects
            // the paged list.
            return _service.CreateAsync(input);
        }

        /// <summary>
        /// 更新部门分类
        /// </summary>
        /// <param name="id">部门分类ID</param>
        /// <param name="input">更新部门分类输入实体</param>
        /// <returns>部门分类</returns>
        [HttpPut]
        [Route("{id}")]
        public virtual Task<DepartmentCategoryDto> UpdateAsync(Guid id, UpdateDepartmentCategoryDto input)
        {
            return _service.UpdateAsync(id, input);
        }

        /// <summary>
        /// 删除部门分类
        /// </summary>
        /// <param name="id">部门分类ID</param>
        /// <returns></returns>
        [HttpDelete]
        [Route("{id}")]
        public virtual Task DeleteAsync(Guid id)
        {
            return _service.DeleteAsync(id);
        }

        /// <summary>
        /// 获取部门分类
        /// </summary>
        /// <param name="id">部门分类Id</param>
        /// <returns>部门分类</returns>
        [HttpGet]
        [Route("{id}")]
        public virtual Task<DepartmentCategoryDto> GetAsync(Guid id)
        {
            // Shares the {id} template with PUT and DELETE, and the HTTP verb picks the action.
            // Any single segment other than list is read as the Guid id.
            return _service.GetAsync(id);
        }

        /// <summary>
        /// 获取部门分类列表
        /// </summary>
        /// <param name="input">获取部门分类列表输入实体</param>
        /// <returns>部门分类列表</returns>
        [HttpGet]
        [Route("")]
        public virtual Task<PagedResultDto<DepartmentCategoryDto>> GetListAsync(DepartmentCategoryGetListInput input)
        {
            return _service.GetListAsync(input);
        }
    }
