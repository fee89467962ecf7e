/*
 * When the context runs on Npgsql, sets every DateTime and nullable DateTime property in the model
 * to a timestamp column without time zone. On any other provider it returns without changes.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using System;

namespace VALNERIA.Data.DbEngineAdapters;

public static class ModelBuilderExtensions
{
    public static void ApplyNaiveDateTimesForPostgreSql(
        this ModelBuilder modelBuilder,
        DatabaseFacade database)
    {
        if (!database.IsNpgsql())
        {
            return;
        }

        // Only entity types already in the model at call time are visited.
        foreach (var entityType in modelBuilder.Model.GetEntityTypes())
        {
            foreach (var property in entityType.GetProperties())
            {
                if (property.ClrType == typeof(DateTime) || property.ClrType == typeof(DateTime?))
                {
                    property.SetColumnType("timestamp without time zone");
                }
            }
        }
    }
}
