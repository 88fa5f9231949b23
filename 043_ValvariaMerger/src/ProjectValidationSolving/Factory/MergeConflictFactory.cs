/*
 * Turns a ValidationResolution into the merge-conflict model that fits its resolution type: table
 * conflicts for single-item or merge-into choices, key conflicts for add-only-key, and singleton
 * conflicts for the tables in _singleValueTables. Every path runs through CreateConflict. It
 * builds one item per conflict row with a creator from MergeConflictItemFactory, keeps only the
 * rows that produced an item, and remaps the selected index onto the kept rows. A missing
 * conflict, a table outside the allowed set or an unusable selection yields null.
 */
using System.Collections.Immutable;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Models;
using ConflictItem = Valvaria.Merger.ProjectValidationSolving.Models.ConflictItem;

namespace Valvaria.Merger.ProjectValidationSolving.Factory;

internal static class MergeConflictFactory
{
    public static IConflict? CreateMergeConflict(ValidationResolution? resolution, MergerConfiguration configuration)
    {
        // A null resolution or any other resolution type gives null.
        return resolution?.ResolutionType switch
        {
            ResolutionType.SelectSingleItem or ResolutionType.MergeIntoChosenItem 
                => CreateTableConflict(resolution, configuration) is { } c ? WithResolutionType(c, resolution.ResolutionType) : null,
            ResolutionType.AddOnlyKey => CreateKeyConflict(resolution, configuration),
            ResolutionType.SingletonTableResolution => CreateSingletonTableConflict(resolution, configuration),
            _ => null
        };
    }

    private static MergeConflict WithResolutionType(MergeConflict conflict, ResolutionType resolutionType)
    {
        conflict.ResolutionType = resolutionType;
        return conflict;
    }

    /// <summary>
    /// These tables are accepted only by the singleton path; the key and table paths reject them.
    /// </summary>
    private static readonly ImmutableHashSet<string> _singleValueTables =
    [
        "PROJECT",
        "USRVER",
        "METAVER"
    ];

    private static KeyConflict? CreateKeyConflict(ValidationResolution? resolution, MergerConfiguration configuration)
    {
        return CreateConflict<KeyConflict, KeyConflictItem>(
            resolution,
            configuration,
            MergeConflictItemFactory.CreateKeyConflictItem,
            tableName => !_singleValueTables.Contains(tableName)
        );
    }

    private static MergeConflict? CreateTableConflict(ValidationResolution? resolution, MergerConfiguration configuration)
    {
        return CreateConflict<MergeConflict, ITableConflictItem>(
            resolution,
            configuration,
            MergeConflictItemFactory.CreateTableConflictItem,
            tableName => !_singleValueTables.Contains(tableName)
        );
    }

    private static SingletonTableConflict? CreateSingletonTableConflict(ValidationResolution? resolution, MergerConfiguration configuration)
    {
        return CreateConflict<SingletonTableConflict, SingletonTableConflictItem>(
            resolution,
            configuration,
            MergeConflictItemFactory.CreateSingletonTableConflictItem,
            _singleValueTables.Contains
        );
    }

    private static TConflict? CreateConflict<TConflict, TItem>(
        ValidationResolution? resolution,
        MergerConfiguration configuration,
        Func<ConflictItem, MergerConfiguration, string, TItem?> createItemFunc,
        Func<string, bool>? isValidTable)
        where TConflict : ConflictBase<TItem>, new()
        where TItem : IConflictItem
    {
        if (resolution?.Conflict is not { } conflict)
        {
            return null;
        }

        // A null isValidTable also rejects, because a null invocation result is not true.
        if (string.IsNullOrEmpty(conflict.TableName) || isValidTable?.Invoke(conflict.TableName) != true)
        {
            return null;
        }

        _ = TableKeyMapping.GetTableKeyColumn(conflict.TableName);

        // Columns is the union of property names over all rows, including rows whose item is
        // dropped later, kept in order of first appearance.
        var columns = conflict.ConflictItems
            .SelectMany(ci => ci.Select(p => p.PropertyName))
            .Distinct();

        var builtItems = conflict.ConflictItems
            .Select(ci => createItemFunc(ci, configuration, conflict.TableName))
            .ToList();
        // Rows for which the creator returned null are removed here.
        var specificItems = builtItems
            .OfType<TItem>()
            .ToList();

        // The index refers to the unfiltered rows and is mapped onto the filtered list; a selected
        // row dropped for a missing order, id or key yields null.
        int? selectedItemIndex = null;
        if (resolution.SelectedItemIndex is { } index)
        {
            // An out-of-range index, or one that points at a dropped row, discards the whole
            // conflict rather than returning it without a selection.
            if (index < 0 || index >= builtItems.Count || builtItems[index] is not TItem)
            {
                return null;
            }
            // Counts the kept rows before the selected one. For built items [A, null, B] and index
            // 2, Take(2) holds one item, so B is selected at index 1 of [A, B].
            selectedItemIndex = builtItems.Take(index).Count(i => i is TItem);
        }
        

        // Without a selected index on the resolution, the conflict is built with a null
        // SelectedItemIndex.
        return new TConflict
        {
            SpecificItems = specificItems,
            SelectedItemIndex = selectedItemIndex,
            Columns = columns,
            TableName = conflict.TableName
        };
    }
}
