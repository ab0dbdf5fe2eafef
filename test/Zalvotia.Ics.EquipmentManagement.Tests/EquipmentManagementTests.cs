/*
 * Drives the equipment module end to end over HTTP against the host from
 * EquipmentManagementHostFactory, calling the /api/app/ routes through SendAsync or JsonAsync and
 * checking the JSON. Spreadsheets go through the temp-file upload and download endpoints: they are
 * built with CreateXlsx and read back with ReadXlsxAsync. xUnit shares one factory, and so one
 * SQLite database, across every test here, so rows from other tests stay visible. To stay
 * isolated, tests filter on values from Unique or on parents that CreateEquipmentAsync makes
 * fresh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using NPOI.XSSF.UserModel;
using Xunit;
using Zalvotia.Ics.EquipmentManagement.EntityFrameworkCore;
using Zalvotia.Ics.StaffManagement.StaffInfos;

namespace Zalvotia.Ics.EquipmentManagement.Tests;

public class EquipmentManagementTests : IClassFixture<EquipmentManagementHostFactory>
{
    private const string XlsxType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
    private readonly EquipmentManagementHostFactory _factory;
    private readonly HttpClient _client;

    /// <summary>
    /// xUnit builds a new instance for each test but passes in the same class fixture, so every
    /// test gets its own client to one shared host.
    /// </summary>
    public EquipmentManagementTests(EquipmentManagementHostFactory factory)
    {
        _factory = factory;
        _client = factory.CreateClient();
    }

    [Fact]
    public async Task EquipmentSources_Crud_And_List_Filtered_By_Name_And_No()
    {
        var no = Unique();
        // AssertCrudAsync deletes its row at the end, so the page below counts only the two 外租
        // rows.
        await AssertCrudAsync("equipment-source", new { name = "自有", no }, new { name = "租赁", no }, "name");
        await JsonAsync(HttpMethod.Post, "equipment-source", new { name = "外租", no = no + "-1" });
        await JsonAsync(HttpMethod.Post, "equipment-source", new { name = "外租", no = no + "-2" });

        // 外 matches 外租, and no={no} matches both no-1 and no-2, so both filters accept a partial
        // value; totalCount counts all matches while maxResultCount=1 cuts the items to one.
        var page = await JsonAsync(HttpMethod.Get, $"equipment-source?name=外&no={no}&maxResultCount=1");

        Assert.Equal(2, (int)page["totalCount"]);
        Assert.Single(page["items"].AsArray());
    }

    [Fact]
    public async Task ImportSources_From_Uploaded_Xlsx_Creates_Them_And_Deletes_The_Temp_File()
    {
        var no = Unique();
        var file = await UploadAsync(CreateXlsx(new[] { "Name", "No" }, new[] { "自有", no }, new[] { "租赁", no }));

        // The import takes the uploaded file's JSON as its body and answers with a plain text
        // message, here the one for every row imported.
        Assert.Equal("全部导入成功！", await SendAsync(HttpMethod.Post, "equipment-source/import-create-or-update-equipment-sources", file));
        Assert.Equal(2, (int)(await JsonAsync(HttpMethod.Get, $"equipment-source?no={no}"))["totalCount"]);
        // A 404 for the same fileName, fileType and fileToken shows the import deleted the
        // temporary blob after reading it.
        Assert.Equal(HttpStatusCode.NotFound, (await DownloadAsync(file)).StatusCode);
    }

    [Fact]
    public async Task ImportSources_Reports_Missing_Blank_And_Numeric_Cells_Reads_Past_A_Blank_Row_And_Imports_The_Others()
    {
        var no = Unique();
        // Sheet rows are numbered from 1, so index 2 (No cell never created) is row 3, index 3 (No
        // is a space) is row 4 and index 4 (Name is the number 123) is row 5; index 5 is null, so
        // no row exists there.
        var file = await UploadAsync(CreateXlsx(new[] { "Name", "No" }, new[] { "自有", no }, new[] { "坏行", null },
            new[] { "空编码", " " }, new object[] { 123d, no }, null, new[] { "租赁", no }));

        var result = await SendAsync(HttpMethod.Post, "equipment-source/import-create-or-update-equipment-sources", file);

        // The error lines come first, one per bad row joined by \r\n, with the success count after
        // them; row 4's line names the No column.
        Assert.StartsWith("第3行数据：", result);
        Assert.Contains("第4行数据：No\r\n第5行数据：", result);
        Assert.Contains("有2条数据被成功导入！", result);
        // Both good rows are saved, 租赁 included, so reading went on past the missing row and
        // skipped only the three bad ones.
        Assert.Equal(2, (int)(await JsonAsync(HttpMethod.Get, $"equipment-source?no={no}"))["totalCount"]);
    }

    [Fact]
    public async Task ExportSources_Downloads_An_Xlsx_With_The_Headers_And_The_Filtered_Rows()
    {
        var no = Unique();
        await JsonAsync(HttpMethod.Post, "equipment-source", new { name = "自有", no });
        await JsonAsync(HttpMethod.Post, "equipment-source", new { name = "租赁", no });

        // The export answers with a file description rather than bytes; ReadXlsxAsync downloads
        // that file through temp-file and reads every cell as text.
        var rows = await ReadXlsxAsync(await JsonAsync(HttpMethod.Get, $"equipment-source/equipment-sources-to-excel?name=租&no={no}"));

        Assert.Equal(new[] { new[] { "设备来源名称", "设备来源编码" }, new[] { "租赁", no } }, rows);
    }

    [Fact]
    public async Task EquipmentUseParts_Crud_And_List_Filtered_By_No()
    {
        var no = Unique();
        await AssertCrudAsync("equipment-use-part", new { name = "1号楼", no }, new { name = "2号楼", no }, "name");
        await JsonAsync(HttpMethod.Post, "equipment-use-part", new { name = "3号楼", no });

        Assert.Equal("3号楼", (string)(await JsonAsync(HttpMethod.Get, $"equipment-use-part?no={no}"))["items"][0]["name"]);
    }

    [Fact]
    public async Task EquipmentCategories_Crud()
    {
        await AssertCrudAsync("equipment-category", new { name = "起重" }, new { name = "土方" }, "name");
    }

    [Fact]
    public async Task EquipmentNames_List_Joins_The_Category_Filters_And_Sorts()
    {
        // A category made by this test gives a filter that matches only the names created below.
        var categoryId = (await JsonAsync(HttpMethod.Post, "equipment-category", new { name = "起重" }))["id"];
        await AssertCrudAsync("equipment-name", new { name = "塔吊", no = "N0", equipmentCategoryId = categoryId }, new { name = "施工升降机", no = "N0", equipmentCategoryId = categoryId }, "name");
        // N2 is created before N1, so getting N1 first below shows the default order is by no, not
        // by insertion.
        await JsonAsync(HttpMethod.Post, "equipment-name", new { name = "塔吊", no = "N2", equipmentCategoryId = categoryId });
        await JsonAsync(HttpMethod.Post, "equipment-name", new { name = "汽车吊", no = "N1", equipmentCategoryId = categoryId });

        var byNo = await JsonAsync(HttpMethod.Get, $"equipment-name?equipmentCategoryId={categoryId}");
        // The sorting text addresses the no field as equipmentName.no; name=吊 keeps both rows, so
        // only the direction changes the order.
        var byNoDesc = await JsonAsync(HttpMethod.Get, $"equipment-name?equipmentCategoryId={categoryId}&name=吊&sorting=equipmentName.no desc");

        Assert.Equal(new[] { "N1", "N2" }, byNo["items"].AsArray().Select(x => (string)x["no"]));
        Assert.Equal("起重", (string)byNo["items"][0]["equipmentCategoryName"]);
        Assert.Equal(new[] { "N2", "N1" }, byNoDesc["items"].AsArray().Select(x => (string)x["no"]));
        // all-list is unpaged but takes the same category filter; the N0 row is deleted, so two
        // remain.
        Assert.Equal(2, (await JsonAsync(HttpMethod.Get, $"equipment-name/all-list?equipmentCategoryId={categoryId}"))["items"].AsArray().Count);
    }

    [Fact]
    public async Task EquipmentInfos_Create_Get_Update_Delete()
    {
        var equipment = await CreateEquipmentAsync(Unique(), "2026-01-05T00:00:00");
        var url = $"equipment-info/{equipment["id"]}";

        var read = await JsonAsync(HttpMethod.Get, url);
        // Creating an equipment sets currentInOutState to 1 and adds one in-out record with state
        // 1 at the given inTime, checked just below.
        Assert.Equal(1, (int)read["currentInOutState"]);
        // Operators, files and the image are stored as JSON text on the entity and come back here
        // as nested objects.
        Assert.Equal("张三", (string)read["operUsers"][0]["operUserName"]);
        Assert.Equal("a.pdf", (string)read["fileModels"][0]["fileName"]);
        Assert.Equal("i.png", (string)read["imgFileModel"]["fileName"]);
        // The entity holds only Guid links, so these four names prove the read joins the
        // referenced rows.
        Assert.Equal(new[] { "自有", "起重", "塔吊", "1号楼" }, new[] { "equipmentSourceName", "equipmentCategoryName", "equipmentNameName", "equipmentUsePartName" }.Select(x => (string)read[x]));
        var record = (await JsonAsync(HttpMethod.Get, $"equipment-in-out-record?equipmentInfoId={equipment["id"]}"))["items"][0];
        Assert.Equal((1, "2026-01-05T00:00:00"), ((int)record["inOutState"], (string)record["inOrOutTime"]));

        // The read JSON is sent back as the update body with two fields changed, so the update
        // accepts the read shape.
        read["code"] = "E-changed";
        read["operUsers"] = new JsonArray();
        await SendAsync(HttpMethod.Put, url, read);
        var updated = await JsonAsync(HttpMethod.Get, url);
        Assert.Equal("E-changed", (string)updated["code"]);
        // An empty operUsers array replaces the stored list; it is not treated as no change.
        Assert.Empty(updated["operUsers"].AsArray());
        Assert.Contains((string)equipment["id"], await SendAsync(HttpMethod.Get, "equipment-info/all-list"));

        await SendAsync(HttpMethod.Delete, url);
        // _client is used directly because SendAsync would throw on the 404 this expects.
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync("/api/app/" + url)).StatusCode);
    }

    [Fact]
    public async Task EquipmentInfos_List_Joins_The_Names_And_Filters()
    {
        var code = Unique();
        var first = await CreateEquipmentAsync(code + "A", "2026-01-10T00:00:00", "C-A");
        var second = await CreateEquipmentAsync(code + "B", "2026-03-10T00:00:00", "C-B");
        await SendAsync(HttpMethod.Post, "equipment-in-out-record/in-out-records", new { equipmentInfoIds = new[] { second["id"] }, inOutState = 2, inOrOutTime = "2026-04-01" });

        // Lists the equipment whose code matches this test's code plus one extra filter, and
        // returns the codes sorted so the row order does not matter.
        async Task<string[]> CodesAsync(string filter) =>
            (await JsonAsync(HttpMethod.Get, $"equipment-info?code={code}&{filter}"))["items"].AsArray().Select(x => (string)x["code"]).OrderBy(x => x).ToArray();

        var all = await JsonAsync(HttpMethod.Get, $"equipment-info?code={code}");
        // code={code} matches both codeA and codeB, so the code filter accepts a partial code.
        Assert.Equal(2, (int)all["totalCount"]);
        Assert.Equal("塔吊", (string)all["items"][0]["equipmentNameName"]);
        Assert.Equal("1号楼", (string)all["items"][0]["equipmentUsePartName"]);
        // Each CreateEquipmentAsync call makes its own category and use part, so filtering by one
        // equipment's id picks out only that equipment.
        Assert.Equal(new[] { code + "A" }, await CodesAsync($"equipmentCategoryId={first["equipmentCategoryId"]}"));
        Assert.Equal(new[] { code + "B" }, await CodesAsync($"equipmentUsePartId={second["equipmentUsePartId"]}"));
        Assert.Equal(new[] { code + "B" }, await CodesAsync("card=C-B"));
        // inTimes is a two-value range: A's 2026-01-10 lies between 01-01 and 02-01, B's
        // 2026-03-10 does not.
        Assert.Equal(new[] { code + "A" }, await CodesAsync("inTimes=2026-01-01&inTimes=2026-02-01"));
        // outHide=true leaves out B, the one the batch above set to state 2.
        Assert.Equal(new[] { code + "A" }, await CodesAsync("outHide=true"));
    }

    [Fact]
    public async Task MobileCard_Without_Permission_Shows_Device_Infos_And_Records()
    {
        var equipment = await CreateEquipmentAsync(Unique(), "2026-01-05T00:00:00");
        // The repair time has a 10:30 time of day, which the card below does not show.
        await JsonAsync(HttpMethod.Post, "equipment-repair-record", new { equipmentInfoId = equipment["id"], repairTime = "2026-02-03T10:30:00", nextRepairTime = "2026-05-03", repairDesc = "换油" });
        await JsonAsync(HttpMethod.Post, "equipment-test-record", new { equipmentInfoId = equipment["id"], testTime = "2026-02-04", nextTestTime = "2026-08-04", isQualified = false });

        var card = await JsonAsync(HttpMethod.Get, $"equipment-info/{equipment["id"]}/no-permission");

        Assert.Equal("塔吊", (string)card["name"]);
        Assert.Equal("i.png", (string)card["imgFileModel"]["fileName"]);
        // The expected list fixes the labels, their order and their formats: dates as yyyy-MM-dd,
        // and text rather than booleans for the lease and qualification lines.
        Assert.Equal(
            new[] { "设备编码:" + equipment["code"], "设备型号:QTZ80", "使用地点:1号楼", "操作负责人:张三", "是否租赁:否", "进场时间:2026-01-05", "检测(验收):合格" },
            card["deviceInfos"].AsArray().Select(x => $"{x["label"]}:{x["desc"]}"));
        // Record objects are compared by their property values in order, so every value is a
        // string: two dates without a time, then the description.
        Assert.Equal("2026-02-03|2026-05-03|换油", string.Join("|", card["equipmentRepairRecords"][0].AsObject().Select(x => (string)x.Value)));
        // isQualified false on the test record is shown as the text 不合格.
        Assert.Equal("2026-02-04|2026-08-04|不合格", string.Join("|", card["equipmentTestRecords"][0].AsObject().Select(x => (string)x.Value)));
    }

    [Fact]
    public async Task ExportEquipmentInfos_Downloads_The_Headers_And_A_Row_Per_Equipment()
    {
        var code = Unique();
        await CreateEquipmentAsync(code + "A", "2026-01-05T00:00:00");
        await CreateEquipmentAsync(code + "B", "2026-01-06T00:00:00");

        var rows = await ReadXlsxAsync(await JsonAsync(HttpMethod.Get, $"equipment-info/equipment-infos-to-excel?code={code}"));

        Assert.Equal(12, rows[0].Length);
        Assert.Equal("设备编码", rows[0][0]);
        // The export's row order is not fixed, so the codes are sorted before comparing.
        Assert.Equal(new[] { code + "A", code + "B" }, rows.Skip(1).Select(x => x[0]).OrderBy(x => x));
        // Both rows hold the same operator and flags, so whichever comes first, its cells after
        // the sixth read 张三, 否 and 是.
        Assert.Equal(new[] { "张三", "否", "是" }, rows[1].Skip(6).Take(3));
    }

    [Fact]
    public async Task AllStaffList_Returns_The_Staff_Modules_Staff()
    {
        var name = Unique();
        // The DbContext is scoped, so a scope is opened to add the staff row directly and is
        // disposed before the request is sent.
        using (var scope = _factory.Services.CreateScope())
        {
            var dbContext = scope.ServiceProvider.GetRequiredService<EquipmentManagementDbContext>();
            dbContext.StaffInfos.Add(new StaffInfo { Id = Guid.NewGuid(), Name = name });
            await dbContext.SaveChangesAsync();
        }

        Assert.Contains(name, await SendAsync(HttpMethod.Get, "equipment-info/all-staff-list"));
    }

    [Fact]
    public async Task SettingValue_Reads_The_Settings_Section_And_Is_Empty_When_Unknown()
    {
        // Test.Setting reaches the endpoint from the factory's Settings:Test.Setting configuration
        // key.
        Assert.Equal("on", await SendAsync(HttpMethod.Get, "equipment-info/setting-value?settingName=Test.Setting"));
        // An unknown name gives null from the setting provider, which still comes back as a
        // success with an empty body.
        Assert.Equal("", await SendAsync(HttpMethod.Get, "equipment-info/setting-value?settingName=Unknown"));
    }

    [Fact]
    public async Task InOutRecords_Crud_And_List_By_Equipment_In_Creation_Order()
    {
        var equipment = await CreateEquipmentAsync(Unique(), "2026-01-05T00:00:00");
        // CreateEquipmentAsync already added a state-1 record; the CRUD record is deleted again,
        // leaving that one.
        await AssertCrudAsync("equipment-in-out-record", new { equipmentInfoId = equipment["id"], inOutState = 2, inOrOutTime = "2026-02-01" }, new { equipmentInfoId = equipment["id"], inOutState = 0, inOrOutTime = "2026-02-01" }, "inOutState");
        // This record's date, 2025-12-01, is earlier than the state-1 record's, yet it is listed
        // second, so the list follows creation order, not inOrOutTime.
        await JsonAsync(HttpMethod.Post, "equipment-in-out-record", new { equipmentInfoId = equipment["id"], inOutState = 2, inOrOutTime = "2025-12-01" });

        var records = await JsonAsync(HttpMethod.Get, $"equipment-in-out-record?equipmentInfoId={equipment["id"]}");

        Assert.Equal(new[] { 1, 2 }, records["items"].AsArray().Select(x => (int)x["inOutState"]));
    }

    [Fact]
    public async Task BatchInOut_Sets_State_And_InTime_For_In_And_OutTime_Otherwise()
    {
        var first = await CreateEquipmentAsync(Unique(), "2026-01-05T00:00:00");
        var second = await CreateEquipmentAsync(Unique(), "2026-01-05T00:00:00");
        var ids = new[] { first["id"], second["id"] };

        await SendAsync(HttpMethod.Post, "equipment-in-out-record/in-out-records", new { equipmentInfoIds = ids, inOutState = 2, inOrOutTime = "2026-03-01T00:00:00" });
        var outFirst = await JsonAsync(HttpMethod.Get, $"equipment-info/{first["id"]}");
        // ids.Take(1) is serialized as a one-element array, so only the first equipment is moved
        // to state 0.
        await SendAsync(HttpMethod.Post, "equipment-in-out-record/in-out-records", new { equipmentInfoIds = ids.Take(1), inOutState = 0, inOrOutTime = "2026-04-01T00:00:00" });
        var inFirst = await JsonAsync(HttpMethod.Get, $"equipment-info/{first["id"]}");

        // State 2 writes outTime and leaves inTime alone; state 0 writes inTime and leaves outTime
        // alone.
        Assert.Equal((2, "2026-01-05T00:00:00", "2026-03-01T00:00:00"), ((int)outFirst["currentInOutState"], (string)outFirst["inTime"], (string)outFirst["outTime"]));
        Assert.Equal((0, "2026-04-01T00:00:00", "2026-03-01T00:00:00"), ((int)inFirst["currentInOutState"], (string)inFirst["inTime"], (string)inFirst["outTime"]));
        Assert.Equal(2, (int)(await JsonAsync(HttpMethod.Get, $"equipment-info/{second["id"]}"))["currentInOutState"]);
        // Three records: the one from creation plus one for each batch that included the first
        // equipment.
        Assert.Equal(3, (int)(await JsonAsync(HttpMethod.Get, $"equipment-in-out-record?equipmentInfoId={first["id"]}"))["totalCount"]);
    }

    [Fact]
    public async Task Without_The_Equipment_Permissions_AllLists_Export_Setting_And_BatchInOut_Are_Refused()
    {
        var equipmentId = (await CreateEquipmentAsync(Unique(), "2026-01-05T00:00:00"))["id"];
        // WithWebHostBuilder also applies this factory's own configuration, so the second host
        // uses the same SQLite file and sees the equipment created above.
        var client = _factory.WithWebHostBuilder(builder => builder.ConfigureServices(services =>
            services.AddSingleton<IAuthorizationHandler, DenyEveryoneHandler>())).CreateClient();

        // The added handler fails every authorization check, so each of these endpoints must
        // answer 403 instead of running.
        foreach (var url in new[] { "equipment-info/all-list", "equipment-info/equipment-infos-to-excel", "equipment-info/setting-value?settingName=App.Name", "equipment-in-out-record/all-list" })
        {
            Assert.Equal(HttpStatusCode.Forbidden, (await client.GetAsync("/api/app/" + url)).StatusCode);
        }

        var batch = JsonContent.Create(new { equipmentInfoIds = new[] { equipmentId }, inOutState = 2, inOrOutTime = "2026-03-01" });
        Assert.Equal(HttpStatusCode.Forbidden, (await client.PostAsync("/api/app/equipment-in-out-record/in-out-records", batch)).StatusCode);
        // Read through the normal client, the state is still 1, so the refused batch wrote
        // nothing.
        Assert.Equal(1, (int)(await JsonAsync(HttpMethod.Get, $"equipment-info/{equipmentId}"))["currentInOutState"]);
    }

    [Fact]
    public async Task RepairRecords_Crud_With_Files_And_Whole_Day_Dates()
    {
        var equipmentId = (await CreateEquipmentAsync(Unique(), "2026-01-05T00:00:00"))["id"];
        var files = new[] { new { fileName = "r.pdf", fileType = "application/pdf", fileToken = "r1" } };
        // Only repairDesc is compared in the CRUD pass, so the 10:30 time of day on create does
        // not affect it.
        await AssertCrudAsync("equipment-repair-record", new { equipmentInfoId = equipmentId, repairTime = "2026-02-03T10:30:00", nextRepairTime = "2026-05-03", repairDesc = "换油", fileModels = files }, new { equipmentInfoId = equipmentId, repairTime = "2026-02-03", nextRepairTime = "2026-05-03", repairDesc = "换轮胎", fileModels = files }, "repairDesc");
        await JsonAsync(HttpMethod.Post, "equipment-repair-record", new { equipmentInfoId = equipmentId, repairTime = "2026-02-03T10:30:00", nextRepairTime = "2026-05-03", repairDesc = "换油", fileModels = files });

        // Single holds because the CRUD record was deleted and this equipment is new to this test.
        var record = (await JsonAsync(HttpMethod.Get, $"equipment-repair-record?equipmentInfoId={equipmentId}"))["items"].AsArray().Single();

        // The 10:30 time of day is gone, leaving midnight of the repair date.
        Assert.Equal("2026-02-03T00:00:00", (string)record["repairTime"]);
        Assert.Equal("r1", (string)(await JsonAsync(HttpMethod.Get, $"equipment-repair-record/{record["id"]}"))["fileModels"][0]["fileToken"]);
    }

    [Fact]
    public async Task TestRecords_Crud_With_Files_And_Qualification()
    {
        var equipmentId = (await CreateEquipmentAsync(Unique(), "2026-01-05T00:00:00"))["id"];
        var files = new[] { new { fileName = "t.pdf", fileType = "application/pdf", fileToken = "t1" } };
        // isQualified is compared as JSON, so true and false must come back as booleans, not as
        // text.
        await AssertCrudAsync("equipment-test-record", new { equipmentInfoId = equipmentId, testTime = "2026-02-04T09:00:00", nextTestTime = "2026-08-04", isQualified = true, fileModels = files }, new { equipmentInfoId = equipmentId, testTime = "2026-02-04", nextTestTime = "2026-08-04", isQualified = false, fileModels = files }, "isQualified");
        await JsonAsync(HttpMethod.Post, "equipment-test-record", new { equipmentInfoId = equipmentId, testTime = "2026-02-04T09:00:00", nextTestTime = "2026-08-04", isQualified = true, fileModels = files });

        var record = (await JsonAsync(HttpMethod.Get, $"equipment-test-record?equipmentInfoId={equipmentId}"))["items"].AsArray().Single();

        // As with repairs, the 09:00 time of day is cut to midnight.
        Assert.Equal("2026-02-04T00:00:00", (string)record["testTime"]);
        Assert.Equal("t1", (string)(await JsonAsync(HttpMethod.Get, $"equipment-test-record/{record["id"]}"))["fileModels"][0]["fileToken"]);
    }

    [Fact]
    public async Task TempFiles_Upload_Then_Download_Gives_The_Bytes_Back()
    {
        var bytes = CreateXlsx(new[] { "Name", "No" });

        var response = await DownloadAsync(await UploadAsync(bytes));

        // The bytes, the content type sent with the upload and the multipart file name all survive
        // the round trip.
        Assert.Equal(bytes, await response.Content.ReadAsByteArrayAsync());
        Assert.Equal(XlsxType, response.Content.Headers.ContentType.MediaType);
        Assert.Equal("data.xlsx", response.Content.Headers.ContentDisposition.FileName);
    }

    /// <summary>
    /// Fail marks the whole authorization as failed, so the grant-all policy's passing assertion
    /// cannot make it succeed.
    /// </summary>
    private class DenyEveryoneHandler : IAuthorizationHandler
    {
        public Task HandleAsync(AuthorizationHandlerContext context)
        {
            context.Fail();
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The first 8 hex digits of a new Guid; all tests share one database, so filters on these
    /// values see only this test's rows.
    /// </summary>
    private static string Unique() => Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// Adds ABP's auto API route prefix and sends the body as JSON when one is given.
    /// EnsureSuccessStatusCode turns any non-2xx answer into a test failure. The raw text is
    /// returned so that string results can be compared without parsing.
    /// </summary>
    private async Task<string> SendAsync(HttpMethod method, string url, object body = null)
    {
        var request = new HttpRequestMessage(method, "/api/app/" + url) { Content = body == null ? null : JsonContent.Create(body) };
        var response = await _client.SendAsync(request);
        return await response.EnsureSuccessStatusCode().Content.ReadAsStringAsync();
    }

    private async Task<JsonNode> JsonAsync(HttpMethod method, string url, object body = null) => JsonNode.Parse(await SendAsync(method, url, body));

    /* Creates, reads, updates, lists and deletes one row of a CRUD service, checking field each time. */
    private async Task AssertCrudAsync(string service, object create, object update, string field)
    {
        var id = (string)(await JsonAsync(HttpMethod.Post, service, create))["id"];
        var url = $"{service}/{id}";
        // Comparing ToJsonString on both sides treats strings, numbers and booleans alike, so
        // inOutState 2 matches 2 and isQualified true matches true.
        Assert.Equal(JsonSerializer.SerializeToNode(create)[field].ToJsonString(), (await JsonAsync(HttpMethod.Get, url))[field].ToJsonString());

        // The id travels in the URL only; the update body has none.
        await SendAsync(HttpMethod.Put, url, update);
        Assert.Equal(JsonSerializer.SerializeToNode(update)[field].ToJsonString(), (await JsonAsync(HttpMethod.Get, url))[field].ToJsonString());
        Assert.Contains(id, await SendAsync(HttpMethod.Get, $"{service}/all-list"));

        await SendAsync(HttpMethod.Delete, url);
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync("/api/app/" + url)).StatusCode);
    }

    /// <summary>
    /// Builds a full equipment from scratch: a new category, plus a name, source and use part whose
    /// no is the code. Every call gets its own parents, while their names, 塔吊, 自有 and 1号楼, stay the
    /// same for the join checks.
    /// </summary>
    private async Task<JsonNode> CreateEquipmentAsync(string code, string inTime, string card = "C-1")
    {
        var categoryId = (await JsonAsync(HttpMethod.Post, "equipment-category", new { name = "起重" }))["id"];
        // The awaits inside the initializer run top to bottom before the equipment is posted; the
        // returned JSON carries the ids and code that other tests filter on.
        return await JsonAsync(HttpMethod.Post, "equipment-info", new
        {
            code, model = "QTZ80", card, inTime, isQualified = true,
            equipmentCategoryId = categoryId,
            equipmentNameId = (await JsonAsync(HttpMethod.Post, "equipment-name", new { name = "塔吊", no = code, equipmentCategoryId = categoryId }))["id"],
            equipmentSourceId = (await JsonAsync(HttpMethod.Post, "equipment-source", new { name = "自有", no = code }))["id"],
            equipmentUsePartId = (await JsonAsync(HttpMethod.Post, "equipment-use-part", new { name = "1号楼", no = code }))["id"],
            operUsers = new[] { new { operUserId = Guid.NewGuid(), operUserName = "张三" } },
            fileModels = new[] { new { fileName = "a.pdf", fileType = "application/pdf", fileToken = "a1" } },
            imgFileModel = new { fileName = "i.png", fileType = "image/png", fileToken = "i1" }
        });
    }

    /* A null row is left out of the sheet; a double is written as a number. */
    private static byte[] CreateXlsx(params object[][] rows)
    {
        var workbook = new XSSFWorkbook();
        var sheet = workbook.CreateSheet();
        for (var i = 0; i < rows.Length; i++)
        {
            if (rows[i] == null)
            {
                continue;
            }

            // Sheet row i keeps the array index, so a null entry leaves a gap instead of shifting
            // later rows up.
            var row = sheet.CreateRow(i);
            for (var j = 0; j < rows[i].Length; j++)
            {
                if (rows[i][j] is double number)
                {
                    row.CreateCell(j).SetCellValue(number);
                }
                else if (rows[i][j] != null)
                {
                    // Any other non-null value is cast to string, so only strings and doubles may
                    // be passed.
                    row.CreateCell(j).SetCellValue((string)rows[i][j]);
                }
            }
        }

        using var stream = new MemoryStream();
        workbook.Write(stream);
        return stream.ToArray();
    }

    private async Task<JsonNode> UploadAsync(byte[] bytes)
    {
        var file = new ByteArrayContent(bytes);
        file.Headers.ContentType = new MediaTypeHeaderValue(XlsxType);
        // The file goes in form field file under the name data.xlsx; the answer is the fileName,
        // fileType and fileToken JSON that downloads and imports take.
        var response = await _client.PostAsync("/api/app/temp-file/upload", new MultipartFormDataContent { { file, "file", "data.xlsx" } });
        return JsonNode.Parse(await response.EnsureSuccessStatusCode().Content.ReadAsStringAsync());
    }

    private Task<HttpResponseMessage> DownloadAsync(JsonNode file)
    {
        // Success is not ensured here, so callers can check for a 404; the values are escaped
        // because fileType contains a slash and the other values may hold any text.
        return _client.GetAsync("/api/app/temp-file/download?" + string.Join("&",
            new[] { "fileName", "fileType", "fileToken" }.Select(x => $"{x}={Uri.EscapeDataString((string)file[x])}")));
    }

    private async Task<List<string[]>> ReadXlsxAsync(JsonNode file)
    {
        var response = await DownloadAsync(file);
        var sheet = new XSSFWorkbook(await response.EnsureSuccessStatusCode().Content.ReadAsStreamAsync()).GetSheetAt(0);
        // Each row up to LastRowNum must exist, since GetRow gives null for a missing row. Each
        // cell must be text, since StringCellValue throws on a numeric cell. Cells skips undefined
        // cells, so a blank cell would shift later columns left.
        return Enumerable.Range(0, sheet.LastRowNum + 1)
            .Select(i => sheet.GetRow(i).Cells.Select(x => x.StringCellValue).ToArray()).ToList();
    }
}
