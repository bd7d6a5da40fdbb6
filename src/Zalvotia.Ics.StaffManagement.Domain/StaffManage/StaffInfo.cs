/*
 * Staff member entity; related records are plain optional ids, and the photo and card images live
 * inside the row as JSON.
 */
using Volo.Abp.Domain.Entities;
using Zalvotia.Ics.StaffManagement.FileManage;

namespace Zalvotia.Ics.StaffManagement.StaffManage;

public class StaffInfo : AggregateRoot<Guid>
{
    public string? No { get; set; }

    public string Name { get; set; } = "";

    public string? CardNo { get; set; }

    public Guid? CompanyInfoId { get; set; }

    public Guid? DepartmentInfoId { get; set; }

    public Guid? PostInfoId { get; set; }

    public Guid? StaffCategoryId { get; set; }

    public Guid? EducationId { get; set; }

    public Guid? HasCardCategoryId { get; set; }

    public FileInfoModel? ImgFileModel { get; set; }

    public List<CardNoImg> CardNoImgs { get; set; } = [];

    /// <summary>
    /// Set and cleared by TeamInfoAppService.SettingTeamStaffsAsync.
    /// </summary>
    public Guid? TeamInfoId { get; set; }
}
