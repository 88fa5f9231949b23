/*
 * Keeps one SearchAndReplace engine and one SearchAndReplaceModel. Column, list and SQL work goes
 * to the engine, while the model holds the search columns and the replacement rows the user edits.
 * LoadColumns must run before GetSearchFieldColumn, because lookups only search the model's column
 * list. After an update, SendUpdateMessages reloads the changed SECTION and NODE rows in batches
 * and broadcasts each non-empty batch as a BusinessObjectsBatchReceived message.
 */
namespace TORLATIX.App.ValvaRia.VX.FormServices;

using System;
using System.Collections.Generic;
using System.Linq;
using Models;
using LOGIC;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win;

internal class SearchAndReplaceService
{
    private readonly SearchAndReplace _searchAndReplace;
    private readonly SearchAndReplaceModel _searchAndReplaceModel;

    public SearchAndReplaceService()
    {
        _searchAndReplace = new SearchAndReplace();
        _searchAndReplaceModel = new SearchAndReplaceModel();
    }

    public SearchAndReplace SearchAndReplace => _searchAndReplace;

    public SearchAndReplaceModel Model => _searchAndReplaceModel;

    public bool IsNodeActive => _searchAndReplace.IsNodeActive;

    public bool HasReplacements => _searchAndReplaceModel.Replacements.Count > 0;

    public void AddReplacement()
    {
        _searchAndReplaceModel.Replacements.Add(new SearchAndReplaceItem());
    }

    public List<SearchColumn> LoadColumns()
    {
        var columns = _searchAndReplace.LoadColumns(true).ToList();
        // The INS_Template_REF column is removed before the list reaches the model, so it can
        // never be chosen as a search field.
        columns.RemoveAll(column => column.BoundColumn.Equals("INS_Template_REF"));
        // Columns are appended rather than replaced. After a second call each BoundColumn appears
        // twice, and SingleOrDefault in GetSearchFieldColumn throws.
        _searchAndReplaceModel.SearchColumns.AddRange(columns);
        return _searchAndReplaceModel.SearchColumns;
    }

    public SearchColumn GetSearchFieldColumn(object searchFieldValue)
    {
        if (searchFieldValue == null) return null;
        // Matches the value's ToString against BoundColumn and returns null when no column
        // matches.
        return _searchAndReplaceModel.SearchColumns.SingleOrDefault(f =>
            f.BoundColumn == searchFieldValue.ToString());
    }

    public bool IsReferenceColumn(string boundColumn)
    {
        return _searchAndReplace.IsReferenceColumn(boundColumn);
    }

    public bool AllowUserToTypeInFreeText(SearchColumn column)
    {
        return _searchAndReplace.AllowUserToTypeInFreeText(column);
    }

    public ValueList GetListForColumn(SearchColumn column)
    {
        return _searchAndReplace.GetListForColumn(column);
    }

    public ValueList GetOptionsForReference(SearchColumn column)
    {
        return _searchAndReplace.GetOptionsForReference(column);
    }

    public List<SearchAndReplaceItem> GetReplacementsToExecute()
    {
        return _searchAndReplaceModel.GetReplacementsToExecute();
    }

    public (int itemsToReplace, Dictionary<string, HashSet<Guid>> itemsToReplaceByInspection) CalculateItemsToReplace(
        IEnumerable<SearchAndReplaceItem> replacements)
    {
        return _searchAndReplace.CalculateItemsToReplace(replacements);
    }

    public int ExecuteUpdateSql(IEnumerable<SearchAndReplaceItem> replacements, Action<int> updateProgressAction)
    {
        return _searchAndReplace.ExecuteUpdateSql(replacements, updateProgressAction);
    }

    public void SaveCurrentOptions()
    {
        _searchAndReplaceModel.SaveCurrentOptions();
    }

    public void SendUpdateMessages(
        Dictionary<string, HashSet<Guid>> updatedPrimaryKeys,
        object sender)
    {
        // Caps how many keys go into each Contains query, and so how many rows each message
        // carries.
        const int batchSize = 500;

        // Keys are looked up by type.Name, so the dictionary must use "SECTION" and "NODE" as keys
        // for these two calls to send anything.
        SendUpdateMessagesOfGivenType(typeof(SECTION), (context, batch) =>
        {
            return context.SECTION
                .Where(s => batch.Contains(s.OBJ_PK))
                .AsEnumerable()
                .OfType<object>()
                .ToList();
        }, updatedPrimaryKeys, batchSize, sender);

        SendUpdateMessagesOfGivenType(typeof(NODE), (context, batch) =>
        {
            return context.NODE
                .Where(s => batch.Contains(s.OBJ_PK))
                .AsEnumerable()
                .OfType<object>()
                .ToList();
        }, updatedPrimaryKeys, batchSize, sender);
    }

    /// <summary>
    /// Returns without doing anything when the delegate or dictionary is null, batchSize is zero or
    /// less, or there are no keys for the type's name. Otherwise it queries and broadcasts one
    /// batch at a time.
    /// </summary>
    private void SendUpdateMessagesOfGivenType(
        Type type,
        Func<WCUSEREntities, HashSet<Guid>, List<object>> getObjects,
        Dictionary<string, HashSet<Guid>> updatedPrimaryKeys,
        int batchSize,
        object sender)
    {
        // Check parameters
        if (getObjects == null || updatedPrimaryKeys == null || batchSize <= 0 ||
            !updatedPrimaryKeys.TryGetValue(type.Name, out var allItems)
            || allItems.Count == 0)
        {
            return;
        }

        // Execute in batches
        var numberOfBatches = (int)((double)allItems.Count / batchSize) + 1;
        // The batch count is the floor of count/batchSize plus one. For example, 1200 keys give 3
        // batches of 500, 500 and 200. For 1000 keys the third batch is empty, its query finds
        // nothing, and the Any check skips it.
        for (var i = 0; i < numberOfBatches; i++)
        {
            // Each slice is copied into a new HashSet so the query's Contains sees a fixed set of
            // at most batchSize keys.
            var sectionsBatch = allItems.Skip(batchSize * i).Take(batchSize).ToHashSet();

            // Each batch runs its own ExecuteFunc against the static current project's user
            // database, not a database held by this service.
            var sectionsChanged = WCProject.CurrentProject.UserDatabase
                .ExecuteFunc(context => getObjects(context, sectionsBatch));

            // Keys that no longer match a row produce no objects, and an empty batch sends no
            // message.
            if (sectionsChanged.Any())
            {
                TORLATIX.Core.Messaging.SpreadMessage(
                    sender,
                    TORLATIX.Core.Messages.BusinessObjectsBatchReceived,
                    Guid.Empty,
                    new List<Type> { type },
                    sectionsChanged);
            }
        }
    }

    public bool ValidateHasSearchField(IEnumerable<string> searchFieldTexts)
    {
        // True only when no text is null or empty. An empty sequence also returns true.
        return !searchFieldTexts.Any(string.IsNullOrEmpty);
    }
}
