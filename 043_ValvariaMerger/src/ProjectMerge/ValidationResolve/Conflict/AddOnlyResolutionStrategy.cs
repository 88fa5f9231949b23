using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge.ValidationResolve.Conflict;

/// <summary>
/// Denna strategi för valideringslösning är specialiserad för att lösa <see cref="KeyConflict" />-konflikter genom att endast lägga till nya poster och aldrig ta bort någon.
///
/// Det valda objektet i konflikten behåller sin nyckel. Alla andra objekt, ordnade efter TargetOrder och Id,
/// får en ny nyckel i formatet NYCKEL_1, NYCKEL_2 osv. som ännu inte används i måldatabasen.
/// </summary>
internal class AddOnlyResolutionStrategy : BaseValidationResolveStrategy<KeyConflict>
{
    /// <summary>
    /// Only these tables are handled, and the update writes OBJ_Key and OBJ_PK, so a supported
    /// table needs both columns.
    /// </summary>
    private readonly IReadOnlyCollection<string> _supportedTables = ["SECTION", "NODE"];
    private MergerConfiguration _configuration = null!;
    private const int MaxKeyGenerationAttempts = 1000;
    private readonly CommandGenerator _commandGenerator;

    public AddOnlyResolutionStrategy(CommandGenerator commandGenerator, Logger logger)
        :base()
    {
        _commandGenerator = commandGenerator;
    }

    public override bool CanHandle(IConflict conflict)
    {
        return conflict is KeyConflict;
    }

    /// <summary>
    /// Handles a key conflict by renaming keys to ensure uniqueness.
    /// The selected item in the conflict remains unchanged, while all others are renamed with a new key.
    /// </summary>
    /// <exception cref="ArgumentException"></exception>
    public override async Task ResolveConflictAsync(MergerConfiguration configuration, DatabaseWrapper database, TableModel tableModel, KeyConflict conflict, CancellationToken token)
    {
        var tableName = conflict.TableName;
        // The comparison is case sensitive, so "node" is rejected.
        if (!_supportedTables.Contains(tableName))
        {
            throw new ArgumentException(
                $"AddOnlyResolutionStrategy is only implemented for {string.Join(", ", _supportedTables)} tables. Conflict in table {tableName} is not supported.", nameof(conflict));
        }

        var conflictItems = conflict?.SpecificItems;
        // With fewer than two items there is nothing to rename.
        if (conflictItems == null || conflictItems.Count < 2)
        {
            throw new ArgumentException($"Conflict for table '{tableName}' must contain at least two items to resolve.", nameof(conflict));
        }

        // A missing SelectedItemIndex means the first item; an index past the end yields null and
        // is rejected below.
        var selectedItem = conflictItems.ElementAtOrDefault(conflict!.SelectedItemIndex.GetValueOrDefault());
        if (selectedItem == null) // should never happen
        {
            throw new ArgumentException($"Selected item at index '{conflict.SelectedItemIndex.GetValueOrDefault()}' is null for table '{tableName}'.", nameof(conflict));
        }

        // check if all conflict items share the same key
        var keys = conflictItems.Select(i => i.Key?.Trim().ToUpper()).ToList();
        // Keys are trimmed and upper-cased first, so " ab" and "AB" count as the same key; null
        // keys form their own group.
        var distinctKeyCount = keys
            .GroupBy(k => k, StringComparer.OrdinalIgnoreCase)
            .Count();
        // Every item must share one key, otherwise the renamed keys would derive from the wrong
        // base.
        if (!keys.Any() || distinctKeyCount > 1)
        {
            throw new ArgumentException($"Conflict items do not have a valid or unique key for table {tableName}.", nameof(conflict));
        }

        // Order other items by TargetOrder and Id for deterministic resolution
        var otherItems = conflictItems
            .Except([selectedItem])
            .ToList()
            .OrderBy(i => i.TargetOrder)
            .ThenBy(i => i.Id)
            .ToList();

        // Rename other items to ensure unique keys (selected item keeps original key)
        var baseKey = keys.First();
        // A null or blank base key becomes empty, giving keys like "_1".
        baseKey = string.IsNullOrWhiteSpace(baseKey) ? "" : baseKey;
        // Shared across all items, so each rename starts after the last number used; keys "P_1"
        // and "P_2" for two items when both are free.
        int count = 1;

        foreach (var item in otherItems)
        {
            var pk = item.Id;
            // Each update runs before the next search, so a key just assigned is seen as used and
            // not handed out twice.
            var newKey = GetUniqueKey(configuration, database, tableName, baseKey, ref count);
            var command = GetUpdateKeyCommand(tableName, newKey, pk);
            await database.Handler.ExecuteAsync(database.Connection, command.Sql, command.Parameters, token);
        }
    }

    /// <summary>
    /// Searches for a new key based on the provided base key and a counter.
    /// </summary>
    /// <exception cref="InvalidOperationException"></exception>
    private string GetUniqueKey(MergerConfiguration configuration, DatabaseWrapper database, string tableName, string baseKey, ref int count)
    {
        // The base key comes upper-cased, so renamed keys are upper case, e.g. "ab" becomes
        // "AB_1".
        var format = baseKey + "_{0}";
        int attempts = 0;

        // The condition is <=, so up to MaxKeyGenerationAttempts + 1 candidates are tried before
        // giving up.
        while (attempts <= MaxKeyGenerationAttempts)
        {
            var candidate = string.Format(format, count);
            var conditionDict = new Dictionary<string, object?> { ["@OBJ_Key"] = candidate };
            bool exists = QueryHelper.CheckKeyIsUsed(configuration, database, tableName, "OBJ_Key", conditionDict);

            if (!exists)
                return candidate;
            attempts++;
            // Numbers already in use are skipped, so results may jump, e.g. "P_1" taken gives
            // "P_2".
            count++;
        }

        throw new InvalidOperationException($"Unable to generate a unique key for table '{tableName}' after {MaxKeyGenerationAttempts} attempts.");
    }

    /// <summary>
    /// Helper to update the object in the database with a new key
    /// </summary>
    private CommandWrapper GetUpdateKeyCommand(string tableName, string newKey, Guid pk)
    {
        var setColumns = $"OBJ_Key=@OBJ_Key";
        // Also marks the row as modified through the generator's column expression.
        setColumns += $", {_commandGenerator.SetModifiedColumn(Valvaria.Project.Model.ModificationType.Modified)}";

        // parameters
        var parameters = new Dictionary<string, object?>
        {
            ["@OBJ_Key"] = newKey,
            ["@OBJ_PK"] = pk
        };

        // The table name is put into the SQL text directly; only the key and primary key are
        // parameters.
        return new CommandWrapper($"UPDATE {tableName} " +
            $"SET {setColumns} " +
            $"WHERE OBJ_PK=@OBJ_PK", parameters);
    }
    /// <summary>
    /// Compares keys ignoring surrounding spaces and case; two nulls are equal.
    /// </summary>
    internal class ConflictKeyComparer : IEqualityComparer<string>
    {
        public bool Equals(string? key, string? otherKey)
        {
            if (key is null && otherKey is null)
                return true;
            if (key is null || otherKey is null)
                return false;
            return string.Equals(key.Trim(), otherKey.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        public int GetHashCode(string? obj)
        {
            if (obj is null)
                return 0;
            // The hash lower-cases the trimmed key so that keys equal under Equals hash alike.
            return obj.Trim().ToLowerInvariant().GetHashCode();
        }
    }
}
