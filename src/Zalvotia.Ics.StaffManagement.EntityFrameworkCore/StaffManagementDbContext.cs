/*
 * EF Core context exposing a table per entity and storing each staff member's photo and card
 * images as JSON columns.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.StaffManagement.BaseInfo;
using Zalvotia.Ics.StaffManagement.StaffManage;

namespace Zalvotia.Ics.StaffManagement.EntityFrameworkCore;

public class StaffManagementDbContext(DbContextOptions<StaffManagementDbContext> options) : AbpDbContext<StaffManagementDbContext>(options)
{
    public DbSet<CompanyInfo> CompanyInfos { get; set; }

    public DbSet<DepartmentCategory> DepartmentCategories { get; set; }

    public DbSet<DepartmentInfo> DepartmentInfos { get; set; }

    public DbSet<Education> Educations { get; set; }

    public DbSet<HasCardCategory> HasCardCategories { get; set; }

    public DbSet<PostInfo> PostInfos { get; set; }

    public DbSet<StaffCategory> StaffCategories { get; set; }

    public DbSet<TeamInfo> TeamInfos { get; set; }

    public DbSet<WorkArea> WorkAreas { get; set; }

    public DbSet<StaffInfo> StaffInfos { get; set; }

    public DbSet<StaffInOutRecord> StaffInOutRecords { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Runs first so ABP's own conventions are applied before the staff mapping.
        base.OnModelCreating(modelBuilder);
        modelBuilder.Entity<StaffInfo>(b =>
        {
            // Owned type stored as one JSON column in the staff table.
            b.OwnsOne(x => x.ImgFileModel, o => o.ToJson());
            b.OwnsMany(x => x.CardNoImgs, o =>
            {
                o.ToJson();
                // The nested file description is written inside each card image's JSON object, not
                // in a separate table.
                o.OwnsOne(x => x.FileInfoModel);
            });
        });
    }
}
