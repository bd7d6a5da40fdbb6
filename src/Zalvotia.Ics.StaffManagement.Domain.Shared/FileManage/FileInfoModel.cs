/*
 * Describes a stored file by token, name, type and length, and pairs card images with an IsAbove
 * flag.
 */
namespace Zalvotia.Ics.StaffManagement.FileManage;

public class FileInfoModel
{
    public FileInfoModel() { }

    public FileInfoModel(string fileName, string fileType)
    {
        FileName = fileName;
        FileType = fileType;
    }

    public FileInfoModel(string fileName, string fileType, long fileLength) : this(fileName, fileType) => FileLength = fileLength;

    /// <summary>
    /// Each new instance gets a 32-hex-digit Guid, used as its blob name.
    /// </summary>
    public string FileToken { get; set; } = Guid.NewGuid().ToString("N");

    public string FileName { get; set; } = "";

    public string FileType { get; set; } = "";

    public long FileLength { get; set; }
}

public class CardNoImg
{
    public bool IsAbove { get; set; }

    public FileInfoModel FileInfoModel { get; set; } = new();
}
