/*
 * Shapes the company CRUD service takes and returns.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.StaffManagement.BaseInfo.Dtos;

public class CompanyInfoDto : EntityDto<Guid>
{
    public string Name { get; set; } = "";
}

public class CreateCompanyInfoDto
{
    /// <summary>
    /// Required rejects the empty default, so a request without a name fails validation.
    /// </summary>
    [Required]
    public string Name { get; set; } = "";
}

public class UpdateCompanyInfoDto : CreateCompanyInfoDto;

public class CompanyInfoGetListInput : PagedAndSortedResultRequestDto;
