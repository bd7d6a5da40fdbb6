/*
 * Exposes company-info operations over HTTP, each action forwarding its arguments unchanged to the
 * injected ICompanyInfoAppService and returning that service's task. Because the controller
 * implements the same interface, its routes mirror the service's methods one to one. It keeps no
 * state beyond the injected service.
 */
using Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;
using System;
using Microsoft.AspNetCore.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.StaffManagement.BaseInfo
{
    /// <summary>
    /// RemoteService names this API group, and the class-level Route is the prefix that each
    /// action's route is appended to.
    /// </summary>
    [RemoteService(Name = "StaffManagementCompanyInfo")]
    [Route("/api/ics/staff-management/company-info")]
    public class CompanyInfoController : StaffManagementController, ICompanyInfoAppService
    {
        private readonly ICompanyInfoAppService _service;

        public CompanyInfoController(ICompanyInfoAppService service)
        {
            _service = service;
        }

        /// <summary>
        /// The literal segment "list" outranks the {id} template in routing, so GET .../list
        /// reaches this unpaged listing rather than GetAsync.
        /// </summary>
        [HttpGet]
        [Route("list")]
        public virtual Task<ListResultDto<CompanyInfoDto>> GetAllListAsync()
        {
            return _service.GetAllListAsync();
        }

        [HttpPost]
        [Route("")]
        public virtual Task<CompanyInfoDto> CreateAsync(CreateCompanyInfoDto input)
        {
            return _service.CreateAsync(input);
        }

        [HttpPut]
        [Route("{id}")]
        public virtual Task<CompanyInfoDto> UpdateAsync(Guid id, UpdateCompanyInfoDto input)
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
        public virtual Task<CompanyInfoDto> GetAsync(Guid id)
        {
            return _service.GetAsync(id);
        }

        /// <summary>
        /// The empty route pages and filters by the query input, unlike the unpaged "list" route
        /// above.
        /// </summary>
        [HttpGet]
        [Route("")]
        public virtual Task<PagedResultDto<CompanyInfoDto>> GetListAsync(CompanyInfoGetListInput input)
        {
            return _service.GetListAsync(input);
        }

       

        
    }
}
