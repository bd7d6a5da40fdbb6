/*
 * Names two blob containers; staff Excel export and import use the temp one.
 */
using Volo.Abp.BlobStoring;

namespace Zalvotia.Ics.StaffManagement.FileManage;

[BlobContainerName("local-file-system")]
public class LocalFileSystemBlobContainer;

[BlobContainerName("temp-file-system")]
public class TempFileSystemBlobContainer;
