/*
 * Builds one merge-conflict item from one validation row. Every item needs a target order, taken
 * from the row's ShortName through the configuration's project target order. Table and key items
 * also need a Guid id from the table's primary key, and key and singleton items need a key value
 * from TableKeyMapping. A row lacking any required piece yields null, and MergeConflictFactory
 * drops it.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Models;
using ConflictItem = Valvaria.Merger.ProjectValidationSolving.Models.ConflictItem;

namespace Valvaria.Merger.ProjectValidationSolving.Factory;

internal static class MergeConflictItemFactory
{
    public static KeyConflictItem? CreateKeyConflictItem(
        ConflictItem conflictItem,
        MergerConfiguration configuration,
        string? tableName)
    {
        // Throws for a null configuration even when the row would be skipped anyway.
        ArgumentNullException.ThrowIfNull(configuration); 
        // A row without a key value is skipped.
        var key = conflictItem.GetConflictKeyValue(tableName);
        // Only null is rejected here; an empty key passes, unlike in
        // CreateSingletonTableConflictItem.
        if (key is null)
        {
            return null;
        }

        var item = GetTableConflict<KeyConflictItem>(conflictItem, configuration, tableName);
        if (item is null)
        {
            return null;
        }

        // The key was checked above, together with the target order and id.
        item.Key = key;
        return item;
    }

    public static ITableConflictItem? CreateTableConflictItem(
        ConflictItem conflictItem,
        MergerConfiguration configuration,
        string? tableName)
    {
        // Rows marked PrimaryKeySubstitution become PrimaryKeySubstitutionConflictItem; every
        // other row becomes the plain ConflictItem of the merge-conflict namespace.
        return conflictItem.ResolutionType switch
        {
            ItemResolutionType.PrimaryKeySubstitution => GetTableConflict<PrimaryKeySubstitutionConflictItem>(conflictItem, configuration, tableName),
            _ => GetTableConflict<Valvaria.Merger.ProjectMergeConflict.ConflictItem>(conflictItem, configuration, tableName)
        };
    }

    public static SingletonTableConflictItem? CreateSingletonTableConflictItem(
        ConflictItem conflictItem,
        MergerConfiguration configuration,
        string? tableName)
    {
        if (GetTargetOrder(conflictItem, configuration, tableName) is not {} targetOrder)
        {
            return null;
        }

        var key = conflictItem.GetConflictKeyValue(tableName);

        // Singleton items need no id, only a target order and a non-empty key.
        return !string.IsNullOrEmpty(key)
            ? new SingletonTableConflictItem
            {
                Key = key,
                TargetOrder = targetOrder
            }
            : null;
    }

    private static T? GetTableConflict<T>(
        ConflictItem conflictItem,
        MergerConfiguration configuration,
        string? tableName)
        where T : class, ITableConflictItem, new()
    {
        if (GetTargetOrder(conflictItem, configuration, tableName) is not { } targetOrder)
        {
            return null;
        }

        // The id column is resolved against the target project's user database model.
        if (conflictItem.GetConflictIdValue(configuration.TargetProject.UserDatabase.Model, tableName) is not { } id)
        {
            return null;
        }

        return new T
        {
            Id = id,
            TargetOrder = targetOrder,
        };
    }

    private static int? GetTargetOrder(ConflictItem? conflictItem, MergerConfiguration? configuration, string? tableName)
    {
        // A missing row, table name or project name returns null before the configuration is read.
        if (conflictItem is null || string.IsNullOrEmpty(tableName))
        {
            return null;
        }

        var projectName = conflictItem.GetProjectName();
        if (string.IsNullOrEmpty(projectName))
        {
            return null;
        }

        return configuration!.GetProjectTargetOrder(projectName);
    }
}
