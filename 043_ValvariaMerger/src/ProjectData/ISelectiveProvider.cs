/*
 * Contract for resolving selected Guid ids from table merge conditions. The conditions use the
 * same two-level shape as MergerOptions.SelectiveDataManagerTableMergeConditions. Each method also
 * takes a table model and a database and completes asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Project.Database;
using Valvaria.Merger.ProjectMerge.MergeCondition;

namespace Valvaria.Merger.ProjectData;

public interface ISelectiveProvider
{
    /// <summary>
    /// Takes a RelatedTableModel, unlike the other two methods, which take a plain TableModel.
    /// </summary>
    Task<IEnumerable<Guid>> GetRelatedTableSelectedIdsAsync(IDictionary<string, IDictionary<string, MergerQueryBuilder>> selectiveDataManagerTableMergeConditions,
        RelatedTableModel table,
        DatabaseWrapper database,
        CancellationToken token);

    Task<IEnumerable<Guid>> GetInspectionSelectedIdsAsync(IDictionary<string, IDictionary<string, MergerQueryBuilder>> selectiveDataManagerTableMergeConditions,
        TableModel table,
        DatabaseWrapper database,
        CancellationToken token);

    /// <summary>
    /// Returns two id sequences as one unnamed tuple.
    /// </summary>
    Task<(IEnumerable<Guid>, IEnumerable<Guid>)> GetInspectionAndAssetSelectedIdsAsync(IDictionary<string, IDictionary<string, MergerQueryBuilder>> selectiveDataManagerTableMergeConditions,
        TableModel table,
        DatabaseWrapper database,
        CancellationToken token);
}
