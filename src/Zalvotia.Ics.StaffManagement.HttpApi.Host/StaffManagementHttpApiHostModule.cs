/*
 * Web host module that wires SQLite, file-system blob storage, JWT bearer authentication and the
 * request pipeline, and creates the database at startup if missing.
 */
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.BlobStoring;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Zalvotia.Ics.StaffManagement.EntityFrameworkCore;

namespace Zalvotia.Ics.StaffManagement;

[DependsOn(
    typeof(StaffManagementHttpApiModule),
    typeof(StaffManagementApplicationModule),
    typeof(StaffManagementEntityFrameworkCoreModule))]
public class StaffManagementHttpApiHostModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpDbContextOptions>(options => options.UseSqlite());
        context.Services.AddOptions<AbpBlobStoringOptions>().Configure<IConfiguration>((options, configuration) =>
        {
            options.Containers.ConfigureDefault(container =>
            {
                // Every container, temp included, uses this base path; a missing key leaves it
                // null.
                container.UseFileSystem(fileSystem => fileSystem.BasePath = configuration["BlobStoring:BasePath"]!);
            });
        });
        // Lifts Kestrel's body limit to the multipart form default of 128 MB so large uploads get
        // through.
        Configure<KestrelServerOptions>(options => options.Limits.MaxRequestBodySize = new FormOptions().MultipartBodyLengthLimit);
        context.Services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme).AddJwtBearer();
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        using (var scope = context.ServiceProvider.CreateScope())
        {
            // EnsureCreated creates the schema without migrations; an existing database is not
            // updated to model changes.
            scope.ServiceProvider.GetRequiredService<StaffManagementDbContext>().Database.EnsureCreated();
        }
        var app = context.GetApplicationBuilder();
        // Authentication and authorization must follow routing and precede the endpoints.
        app.UseRouting();
        app.UseAuthentication();
        app.UseAuthorization();
        app.UseConfiguredEndpoints();
    }
}
