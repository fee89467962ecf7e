/*
 * Resolves an engine name to a shared adapter instance, ignoring case. A blank or null name falls
 * back to SqlServer, and an unknown name throws NotSupportedException listing the registered keys.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace VALNERIA.Data.DbEngineAdapters;

public static class DbEngineAdapterFactory
{
    public const string DefaultEngine = "SqlServer";

    /// <summary>
    /// Keys are read from each adapter's own Engine property, so lookup names always match what the
    /// adapters report.
    /// </summary>
    private static readonly Dictionary<string, IDbEngineAdapter> _adapters = new(StringComparer.OrdinalIgnoreCase)
    {
        [new SqlServerEngineAdapter().Engine] = new SqlServerEngineAdapter(),
        [new PostgreSqlEngineAdapter().Engine] = new PostgreSqlEngineAdapter()
    };

    public static IDbEngineAdapter Resolve(string engine)
    {
        var normalizedEngine = string.IsNullOrWhiteSpace(engine) ? DefaultEngine : engine;

        if (!_adapters.TryGetValue(normalizedEngine, out var adapter))
        {
            throw new NotSupportedException(
                $"Unsupported DbEngine '{engine}'. Supported engines: {string.Join(", ", _adapters.Keys)}");
        }

        return adapter;
    }
}
