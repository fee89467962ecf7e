/*
 * Top-level program that builds an ExampleContext from the engine name and optional connection
 * string given on the command line. It prints the provider name and the generated create script.
 * Only when a connection string is given does it create the schema, add one Stamp and print every
 * stored row. A NotSupportedException, which the tests show for an unknown engine, ends the run
 * with exit code 1.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using VALNERIA.Data.DbEngineAdapters;

// Usage: dotnet run --project example -- <engine> [connection string]
try
{
    // ElementAtOrDefault turns a missing argument into the default value instead of throwing.
    using var db = new ExampleContext(args.ElementAtOrDefault(0), args.ElementAtOrDefault(1));
    Console.WriteLine(db.Database.ProviderName);
    Console.WriteLine(db.Database.GenerateCreateScript());
    if (args.Length > 1)
    {
        db.Database.EnsureCreated();
        var now = DateTime.Now;
        db.Stamps.Add(new Stamp { At = now, AtOrNull = now, AtOffset = DateTimeOffset.UtcNow });
        db.SaveChanges();
        // AsNoTracking reads rows back from the database, so the printed times show the stored
        // values.
        foreach (var s in db.Stamps.AsNoTracking().OrderBy(s => s.Id))
        {
            Console.WriteLine($"{s.Id} {s.At:O} {s.AtOrNull:O} {s.AtOffset:O}");
        }
    }
}
catch (NotSupportedException e)
{
    Console.Error.WriteLine(e.Message);
    // A nonzero exit code lets scripts detect an unsupported engine.
    return 1;
}
return 0;

public class Stamp
{
    public int Id { get; set; }
    public DateTime At { get; set; }
    public DateTime? AtOrNull { get; set; }
    public DateTimeOffset AtOffset { get; set; }
}

public class ExampleContext(string engine, string connectionString) : DbContext
{
    public DbSet<Stamp> Stamps => Set<Stamp>();

    /// <summary>
    /// Both constructor parameters are captured here, and the adapter is resolved whenever the
    /// context is configured.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder) =>
        DbEngineAdapterFactory.Resolve(engine).Configure(optionsBuilder, connectionString);

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Stamp>();
        modelBuilder.ApplyNaiveDateTimesForPostgreSql(Database);
    }
}
