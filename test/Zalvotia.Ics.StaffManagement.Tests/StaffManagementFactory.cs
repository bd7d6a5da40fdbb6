/*
 * Test host that runs the application with its own SQLite file, blob folder and JWT signing key in
 * a fresh temp folder. ConfigureWebHost points configuration at these, CreateSignedInClient signs
 * tokens with the same key, and Dispose releases SQLite pools before deleting the folder.
 * HttpTestExtensions turns a request into parsed JSON after asserting success, and reads an
 * element's id.
 */
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Cryptography;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.Sqlite;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;

namespace Zalvotia.Ics.StaffManagement;

public class StaffManagementFactory : WebApplicationFactory<Program>
{
    /// <summary>
    /// A random 32-byte key per factory, so only tokens from CreateSignedInClient on this instance
    /// validate.
    /// </summary>
    private readonly SymmetricSecurityKey _signingKey = new(RandomNumberGenerator.GetBytes(32));
    private readonly string _folder = Directory.CreateTempSubdirectory("staff-management-test-").FullName;

    /// <summary>
    /// Issuer, audience and the base64 key must match the token descriptor below, or signed-in
    /// requests get 401.
    /// </summary>
    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseEnvironment("Test");
        builder.UseSetting("ConnectionStrings:Default", $"Data Source={Path.Combine(_folder, "test.db")}");
        builder.UseSetting("BlobStoring:BasePath", Path.Combine(_folder, "blobs"));
        builder.UseSetting("Settings:StaffManagement.Test", "from configuration");
        builder.UseSetting("Authentication:Schemes:Bearer:ValidIssuer", "test");
        builder.UseSetting("Authentication:Schemes:Bearer:ValidAudience", "test");
        builder.UseSetting("Authentication:Schemes:Bearer:SigningKeys:0:Issuer", "test");
        builder.UseSetting("Authentication:Schemes:Bearer:SigningKeys:0:Value", Convert.ToBase64String(_signingKey.Key));
    }

    public HttpClient CreateSignedInClient()
    {
        var client = CreateClient();
        // The token carries only issuer, audience and signature, with no user claims.
        var token = new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Issuer = "test",
            Audience = "test",
            SigningCredentials = new SigningCredentials(_signingKey, SecurityAlgorithms.HmacSha256)
        });
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        return client;
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        // Pooled SQLite connections can keep test.db open, so they are cleared before the folder
        // is deleted.
        SqliteConnection.ClearAllPools();
        if (Directory.Exists(_folder))
        {
            Directory.Delete(_folder, true);
        }
    }
}

public static class HttpTestExtensions
{
    public static async Task<JsonElement> JsonAsync(this Task<HttpResponseMessage> request)
    {
        var response = await request;
        // The response body becomes the assertion message, so a failing call shows the server's
        // error.
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    /// <summary>
    /// Throws if the element has no "id" property.
    /// </summary>
    public static string Id(this JsonElement element) => element.GetProperty("id").GetString()!;
}
