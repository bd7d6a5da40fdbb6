/*
 * Host entry point: loads the module tree, initializes it, then serves requests.
 */
using Zalvotia.Ics.StaffManagement;

var builder = WebApplication.CreateBuilder(args);
await builder.AddApplicationAsync<StaffManagementHttpApiHostModule>();
var app = builder.Build();
await app.InitializeApplicationAsync();
await app.RunAsync();
