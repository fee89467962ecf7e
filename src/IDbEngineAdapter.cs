/*
 * Pairs an engine name with applying that engine's EF Core provider to context options.
 */
using Microsoft.EntityFrameworkCore;

namespace VALNERIA.Data.DbEngineAdapters;

public interface IDbEngineAdapter
{
    string Engine { get; }

    void Configure(DbContextOptionsBuilder optionsBuilder, string connectionString);
}
