/*
 * Runs the host as Program builds it, but on a SQLite file and a blob folder inside a fresh
 * temporary folder, plus one setting for the tests, and deletes that folder on dispose; the Guid
 * in the folder name keeps factories apart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;

namespace Zalvotia.Ics.EquipmentManagement.Tests;

/// <summary>
/// The host as Program starts it, on a temporary SQLite file and blob folder.
/// </summary>
public class EquipmentManagementHostFactory : WebApplicationFactory<Program>
{
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "equipment-management-" + Guid.NewGuid().ToString("N"));

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        Directory.CreateDirectory(_folder);
        builder.ConfigureAppConfiguration(configuration => configuration.AddInMemoryCollection(new Dictionary<string, string>
        {
            ["ConnectionStrings:Default"] = $"Data Source={Path.Combine(_folder, "test.db")}",
            ["BlobStoring:BasePath"] = Path.Combine(_folder, "blobs"),
            ["Settings:Test.Setting"] = "on"
        }));
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        if (Directory.Exists(_folder))
        {
            // Pooled SQLite connections can keep test.db open after the host stops, so the pools
            // are cleared before the recursive delete.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            Directory.Delete(_folder, true);
        }
    }
}
