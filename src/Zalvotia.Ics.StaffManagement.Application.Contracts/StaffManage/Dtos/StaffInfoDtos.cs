/*
 * Shapes for staff records: the full DTO for CRUD, a reduced one for the mobile lookup, and inputs
 * for Excel import with matching images. TeamInfoId appears in output but not in create or update
 * input; the team service sets it.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.StaffManagement.FileManage;

namespace Zalvotia.Ics.StaffManagement.StaffManage.Dtos;

public class StaffInfoDto : EntityDto<Guid>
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

    public Guid? TeamInfoId { get; set; }
}

public class CreateStaffInfoDto
{
    public string? No { get; set; }

    /// <summary>
    /// Required rejects the empty default, so every staff record needs a name.
    /// </summary>
    [Required]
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
}

public class UpdateStaffInfoDto : CreateStaffInfoDto;

public class StaffInfoGetListInput : PagedAndSortedResultRequestDto;

public class MobileStaffInfoDto
{
    public Guid Id { get; set; }

    public string? No { get; set; }

    public string Name { get; set; } = "";

    public FileInfoModel? ImgFileModel { get; set; }
}

public class UploadStaffFolderImages
{
    /// <summary>
    /// Compared with the trimmed key cell of each sheet row; a match replaces that staff member's
    /// photo and card images.
    /// </summary>
    public string ImportKeyField { get; set; } = "";

    public FileInfoModel? ImgFileModel { get; set; }

    public List<CardNoImg> CardNoImgs { get; set; } = [];
}

public class ImportStaffInfosDto
{
    /// <summary>
    /// Exactly "CardNo" keys rows by card number; any other value keys them by staff number.
    /// </summary>
    public string ImportKey { get; set; } = "";

    /// <summary>
    /// Its FileToken names the uploaded workbook in the temp blob container.
    /// </summary>
    public FileInfoModel ExcelFileInfo { get; set; } = new();

    public List<UploadStaffFolderImages> uploadStaffFolderImages { get; set; } = [];
}
