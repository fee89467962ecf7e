/*
 * Adapter named SqlServer, which matches the factory's default, and points the options at the SQL
 * Server provider.
 */
using Microsoft.EntityFrameworkCore;

namespace VALNERIA.Data.DbEngineAdapters;

public sealed class SqlServerEngineAdapter : IDbEngineAdapter
{
    public string Engine => "SqlServer";

    public void Configure(DbContextOptionsBuilder optionsBuilder, string connectionString)
    {
        optionsBuilder.UseSqlServer(connectionString);
    }
}
