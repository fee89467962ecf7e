/*
 * Adapter named PostgreSql that points the options at the Npgsql provider with the given
 * connection string.
 */
using Microsoft.EntityFrameworkCore;

namespace VALNERIA.Data.DbEngineAdapters;

public sealed class PostgreSqlEngineAdapter : IDbEngineAdapter
{
    public string Engine => "PostgreSql";

    public void Configure(DbContextOptionsBuilder optionsBuilder, string connectionString)
    {
        optionsBuilder.UseNpgsql(connectionString);
    }
}
