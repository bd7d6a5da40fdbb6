/*
 * CRUD and custom-route tests for the staff-management record endpoints over HTTP with an
 * anonymous client. One theory runs create, paged read, update, get, list and delete over eleven
 * routes. The facts cover department lookup by category number, team work-area and staff
 * assignment, bulk in-out records, setting values and the reduced mobile view. All tests in the
 * class share one factory and database, so some assertions filter by the ids they created.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Zalvotia.Ics.StaffManagement;

public class RecordTests(StaffManagementFactory factory) : IClassFixture<StaffManagementFactory>
{
    private const string Api = "/api/ics/staff-management/";
    /// <summary>
    /// This client has no bearer token, and these routes succeed without sign-in.
    /// </summary>
    private readonly HttpClient _client = factory.CreateClient();

    /// <summary>
    /// Asserts a success status through JsonAsync and returns the parsed body.
    /// </summary>
    private Task<JsonElement> PostAsync(string route, object body) => _client.PostAsJsonAsync(Api + route, body).JsonAsync();

    /// <summary>
    /// Only checks for success. It is used for routes whose answer body is not read.
    /// </summary>
    private async Task SendAsync(string route, object body) => (await _client.PostAsJsonAsync(Api + route, body)).EnsureSuccessStatusCode();

    private Task<JsonElement> GetAsync(string route) => _client.GetAsync(Api + route).JsonAsync();

    /// <summary>
    /// A raw string body lets tests send an empty or partial JSON body, which PostAsJsonAsync would
    /// not produce.
    /// </summary>
    private static StringContent Json(string json) => new(json, Encoding.UTF8, "application/json");

    [Theory]
    [InlineData("company-info")]
    [InlineData("base-info/department-category")]
    [InlineData("base-info/department-info")]
    [InlineData("base-info/education")]
    [InlineData("base-info/has-card-category")]
    [InlineData("base-info/post-info")]
    [InlineData("base-info/staff-category")]
    [InlineData("base-info/team-info")]
    [InlineData("base-info/work-area")]
    [InlineData("staff-manage/staff-info")]
    [InlineData("staff-manage/staff-in-out-record")]
    public async Task Record_is_created_read_paged_updated_and_deleted(string route)
    {
        // Only staff-manage/staff-in-out-record ends with "record". It has no Name, so it is
        // sorted by InOutTime instead.
        var isRecord = route.EndsWith("record");
        var sorting = isRecord ? "InOutTime" : "Name";
        // Body(n) puts n into the name or the day. For example, Body(2) gives name "2", or
        // inOutTime 2026-01-02T08:00:00 for the in-out route. Category and staff ids are fresh
        // Guids that no record has.
        string Body(int value) => route switch
        {
            "base-info/department-category" => $$"""{"no":"D{{value}}","name":"{{value}}"}""",
            "base-info/department-info" => $$"""{"name":"{{value}}","departmentCategoryId":"{{Guid.NewGuid()}}"}""",
            "staff-manage/staff-in-out-record" => $$"""{"staffInfoId":"{{Guid.NewGuid()}}","isIn":true,"inOutTime":"2026-01-0{{value}}T08:00:00"}""",
            _ => $$"""{"name":"{{value}}"}"""
        };
        var first = await _client.PostAsync(Api + route, Json(Body(1))).JsonAsync();
        var second = await _client.PostAsync(Api + route, Json(Body(2))).JsonAsync();

        // Sorting descending puts "2" ahead of "1". Skipping one and taking one should leave
        // exactly the first record, while totalCount still counts both.
        var page = await GetAsync($"{route}?Sorting={sorting} desc&SkipCount=1&MaxResultCount=1");
        Assert.Equal(2, page.GetProperty("totalCount").GetInt32());
        Assert.Equal(first.Id(), Assert.Single(page.GetProperty("items").EnumerateArray()).Id());

        // Updating the first record to value 3 ("3" or day 03) moves it above the second under the
        // same descending sort. That is why it becomes items[0] next.
        await _client.PutAsync($"{Api}{route}/{first.Id()}", Json(Body(3))).JsonAsync();
        page = await GetAsync($"{route}?Sorting={sorting} desc&MaxResultCount=1");
        Assert.Equal(first.Id(), page.GetProperty("items")[0].Id());
        Assert.Equal(first.Id(), (await GetAsync($"{route}/{first.Id()}")).Id());
        // The list route returns the records unpaged.
        Assert.Equal(2, (await GetAsync($"{route}/list")).GetProperty("items").GetArrayLength());

        (await _client.DeleteAsync($"{Api}{route}/{second.Id()}")).EnsureSuccessStatusCode();
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"{Api}{route}/{second.Id()}")).StatusCode);
        // An empty body is rejected with 400 before reaching the service.
        Assert.Equal(HttpStatusCode.BadRequest, (await _client.PostAsync(Api + route, Json(""))).StatusCode);
        // Name-based routes must reject "{}" with a validation message naming Name. The in-out
        // record has no Name, so it skips this check.
        if (!isRecord)
        {
            var withoutName = await _client.PostAsync(Api + route, Json("{}"));
            Assert.Equal(HttpStatusCode.BadRequest, withoutName.StatusCode);
            Assert.Contains("Name", (await withoutName.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("error").GetProperty("message").GetString());
        }
    }

    [Fact]
    public async Task Departments_are_found_by_category_number_and_listed_by_category()
    {
        var category = await PostAsync("base-info/department-category", new { no = "QC", name = "Quality" });
        var other = await PostAsync("base-info/department-category", new { no = "HR", name = "People" });
        await PostAsync("base-info/department-info", new { name = "Lab", departmentCategoryId = category.Id() });
        await PostAsync("base-info/department-info", new { name = "Recruiting", departmentCategoryId = other.Id() });

        // The lookup is a POST with the number in the query and no body. It answers the id as a
        // bare JSON string, and an unknown number gives 404.
        Assert.Equal(category.Id(), (await _client.PostAsync(Api + "base-info/department-category/query-id-by-no?no=QC", null).JsonAsync()).GetString());
        Assert.Equal(HttpStatusCode.NotFound, (await _client.PostAsync(Api + "base-info/department-category/query-id-by-no?no=XX", null)).StatusCode);
        // Only the department in the requested category comes back; Recruiting belongs to the
        // other one.
        var departments = await GetAsync($"base-info/department-info/list-by-category-id/{category.Id()}");
        Assert.Equal("Lab", Assert.Single(departments.GetProperty("items").EnumerateArray()).GetProperty("name").GetString());
    }

    [Fact]
    public async Task Teams_are_set_to_a_work_area_and_to_exactly_the_listed_staff()
    {
        var workArea = await PostAsync("base-info/work-area", new { name = "North" });
        var team = await PostAsync("base-info/team-info", new { name = "Team 1" });
        var staff = new[] { await PostAsync("staff-manage/staff-info", new { name = "A" }), await PostAsync("staff-manage/staff-info", new { name = "B" }) };

        await SendAsync("base-info/team-info/setting-team-work-area", new { teamInfoId = team.Id(), workAreaId = workArea.Id() });
        var teams = await GetAsync($"base-info/team-info/list-by-work-area-id/{workArea.Id()}");
        Assert.Equal(team.Id(), Assert.Single(teams.GetProperty("items").EnumerateArray()).Id());
        // Sending the team without workAreaId clears its work area back to null.
        await SendAsync("base-info/team-info/setting-team-work-area", new { teamInfoId = team.Id() });
        Assert.Equal(JsonValueKind.Null, (await GetAsync($"base-info/team-info/{team.Id()}")).GetProperty("workAreaId").ValueKind);

        // The second call lists only staff B. A's teamInfoId becomes null, so the call sets the
        // team's exact membership rather than adding to it.
        await SendAsync("base-info/team-info/setting-team-staffs", new { teamInfoId = team.Id(), staffInfoIds = staff.Select(s => s.Id()) });
        await SendAsync("base-info/team-info/setting-team-staffs", new { teamInfoId = team.Id(), staffInfoIds = new[] { staff[1].Id() } });
        Assert.Equal(JsonValueKind.Null, (await GetAsync($"staff-manage/staff-info/{staff[0].Id()}")).GetProperty("teamInfoId").ValueKind);
        Assert.Equal(team.Id(), (await GetAsync($"staff-manage/staff-info/{staff[1].Id()}")).GetProperty("teamInfoId").GetString());
    }

    [Fact]
    public async Task In_out_records_are_written_one_per_listed_staff()
    {
        // These staff ids are never created, and records are still written for them. Filtering by
        // them below ignores records that other tests add to the shared database.
        var staffIds = new[] { Guid.NewGuid(), Guid.NewGuid() };
        await SendAsync("staff-manage/staff-in-out-record/in-out-records",
            new { staffInfoIds = staffIds, isIn = false, inOutTime = new DateTime(2026, 3, 1, 17, 30, 0) });
        var records = (await GetAsync("staff-manage/staff-in-out-record/list")).GetProperty("items").EnumerateArray()
            .Where(r => staffIds.Contains(r.GetProperty("staffInfoId").GetGuid())).ToList();
        Assert.Equal(2, records.Count);
        Assert.All(records, r => Assert.False(r.GetProperty("isIn").GetBoolean()));
        // The time sent, 17:30 on 2026-03-01, must come back unchanged on each record.
        Assert.All(records, r => Assert.Equal(new DateTime(2026, 3, 1, 17, 30, 0), r.GetProperty("inOutTime").GetDateTime()));
    }

    [Fact]
    public async Task Staff_info_answers_setting_values_and_mobile_view()
    {
        // The factory puts Settings:StaffManagement.Test into configuration, and the setting-value
        // route reads it back as a plain string.
        Assert.Equal("from configuration", await _client.GetStringAsync(Api + "staff-manage/staff-info/setting-value?settingName=StaffManagement.Test"));
        var staff = await PostAsync("staff-manage/staff-info", new { no = "M1", name = "Mobile", cardNo = "secret" });
        // The no-permission view returns the staff number but leaves cardNo out of the JSON. An
        // unknown id gives 404.
        var mobile = await GetAsync($"staff-manage/staff-info/{staff.Id()}/no-permission");
        Assert.Equal("M1", mobile.GetProperty("no").GetString());
        Assert.False(mobile.TryGetProperty("cardNo", out _));
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync($"{Api}staff-manage/staff-info/{Guid.NewGuid()}/no-permission")).StatusCode);
    }
}
