/*
 * Exposes document category records over HTTP under the
 * /api/ics/staff-management/base-info/has-card-category route, forwarding each action to an
 * injected IHasCardCategoryAppService. Since the controller implements that interface, its actions
 * match the service methods one for one and return the service tasks untouched. It keeps no state
 * other than the service reference, and no call order is needed.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo;

   /// <summary>
   /// The remote service name here is StaffManagement, while the other base-info controllers in
   /// this folder use a name specific to their entity.
   /// </summary>
   [RemoteService(Name = "StaffManagement")]
    [Route("/api/ics/staff-management/base-info/has-card-category")]
    public class HasCardCategoryController : StaffManagementController, IHasCardCategoryAppService
    {
        /// <summary>
        /// Set once in the constructor from dependency injection. Every action below depends on it
        /// being present.
        /// </summary>
        private readonly IHasCardCategoryAppService _service;

        public HasCardCategoryController(IHasCardCategoryAppService service)
        {
            _service = service;
        }

        /// <summary>
        /// 获取所有证件信息列表
        /// </summary>
        /// <returns>证件信息列表</returns>
        [HttpGet]
        [Route("list")]
        public virtual Task<ListResultDto<HasCardCategoryDto>> GetAllListAsync()
        {
            // GET .../list is matched by this literal route before the {id} template, so list is
            // never treated as a Guid.
            return _service.GetAllListAsync();
        }
        /// <summary>
        /// 创建证件信息
        /// </summary>
        /// <param name="input">创建证件信息输入实体</param>
        /// <returns>证件信息</returns>
        [HttpPost]
        [Route("")]
        public virtual Task<HasCardCategoryDto> CreateAsync(CreateHasCardCategoryDto input)
        {
            // The empty route serves both this POST and the GET paged list, and the verb decides
            // between them.
            return _service.CreateAsync(input);
        }

        /// <summary>
        /// 更新证件信息
        /// </summary>
        /// <param name="id">证件信息ID</param>
        /// <param name="input">更新证件信息输入实体</param>
        /// <returns>证件信息</returns>
        [HttpPut]
        [Route("{id}")]
        public virtual Task<HasCardCategoryDto> UpdateAsync(Guid id, UpdateHasCardCategoryDto input)
        {
            // PUT, DELETE and GET share {id}. The id and the body input are forwarded as separate
            // arguments without being compared.
            return _service.UpdateAsync(id, input);
        }

        /// <summary>
        /// 删除证件信息
        /// </summary>
        /// <param name="id">证件信息ID</param>
        /// <returns></returns>
        [HttpDelete]
        [Route("{id}")]
        public virtual Task DeleteAsync(Guid id)
        {
            return _service.DeleteAsync(id);
        }

        /// <summary>
        /// 获取证件信息
        /// </summary>
        /// <param name="id">证件信息Id</param>
        /// <returns>证件信息</returns>
        [HttpGet]
        [Route("{id}")]
        public virtual Task<HasCardCategoryDto> GetAsync(Guid id)
        {
            return _service.GetAsync(id);
        }

        /// <summary>
        /// 获取证件信息列表
        /// </summary>
        /// <param name="input">获取证件信息列表输入实体</param>
        /// <returns>证件信息列表</returns>
        [HttpGet]
        [Route("")]
        public virtual Task<PagedResultDto<HasCardCategoryDto>> GetListAsync(HasCardCategoryGetListInput input)
        {
            // Filtering and paging come from HasCardCategoryGetListInput and are applied only by
            // the service.
            return _service.GetListAsync(input);
        }
    }
