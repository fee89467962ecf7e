/*
 * xUnit tests for DbEngineAdapterFactory and the two adapters it returns. The resolution test
 * needs no database. The PostgreSQL test needs a reachable server, from PG_CONNECTION_STRING or a
 * local default, and drops and recreates that database. The SQL Server test opens no connection
 * and checks only provider, connection string and script.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using VALNERIA.Data.DbEngineAdapters;
using Xunit;

public class AdapterTests
{
    [Fact]
    public void ResolveIgnoresCaseDefaultsBlankToSqlServerAndRejectsUnknown()
    {
        Assert.IsType<PostgreSqlEngineAdapter>(DbEngineAdapterFactory.Resolve("postgresql"));
        // A whitespace-only name falls back to SqlServer.
        Assert.IsType<SqlServerEngineAdapter>(DbEngineAdapterFactory.Resolve(" "));
        var error = Assert.Throws<NotSupportedException>(() => DbEngineAdapterFactory.Resolve("MySql"));
        Assert.Equal("Unsupported DbEngine 'MySql'. Supported engines: SqlServer, PostgreSql", error.Message);
    }

    [Fact]
    public void PostgreSqlSavesLocalDateTimesAndKeepsOffsetsWithTimeZone()
    {
        var connectionString = Environment.GetEnvironmentVariable("PG_CONNECTION_STRING")
            ?? "Host=127.0.0.1;Database=adapters;Username=postgres;Password=postgres";
        using var db = new ExampleContext("PostgreSql", connectionString);
        // Deleting first leaves exactly one row, which Single below requires; without it, reruns
        // would accumulate rows.
        db.Database.EnsureDeleted();
        db.Database.EnsureCreated();
        var now = DateTime.Now;
        db.Stamps.Add(new Stamp { At = now, AtOrNull = now, AtOffset = DateTimeOffset.UtcNow });
        db.SaveChanges();

        var row = db.Stamps.AsNoTracking().Single();
        // The 1 ms tolerance covers PostgreSQL keeping microseconds while DateTime holds
        // 100-nanosecond ticks.
        Assert.Equal(now, row.At, TimeSpan.FromMilliseconds(1));
        Assert.Equal(now, row.AtOrNull.Value, TimeSpan.FromMilliseconds(1));
        Assert.Contains("\"AtOffset\" timestamp with time zone", db.Database.GenerateCreateScript());
    }

    [Fact]
    public void SqlServerUsesItsProviderAndConnectionStringWithoutAServer()
    {
        // The reserved .invalid host never resolves, so any accidental connection attempt would
        // fail.
        const string connectionString = "Data Source=sql.invalid;Initial Catalog=Shop";
        using var db = new ExampleContext("SqlServer", connectionString);
        Assert.Equal("Microsoft.EntityFrameworkCore.SqlServer", db.Database.ProviderName);
        // StartsWith allows settings appended after the given text.
        Assert.StartsWith(connectionString, db.Database.GetConnectionString());
        Assert.Contains("[At] datetime2 NOT NULL", db.Database.GenerateCreateScript());
    }
}
