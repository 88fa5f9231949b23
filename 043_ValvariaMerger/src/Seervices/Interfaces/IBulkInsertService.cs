using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Project.Database;
using Valvaria.Project.Model;

namespace Valvaria.Merger.Seervices.Interfaces;

/// <summary>
/// Interface for bulk insert execution
/// </summary>
public interface IBulkInsertService
{
    /// <summary>
    /// Performs bulk insert into table based on the configured provider,
    /// with fallback execution to command level batch execution.
    /// </summary>
    /// <param name="table">Table to insert into</param>
    /// <param name="source">Source database instance</param>
    /// <param name="target">Target database instance</param>
    /// <param name="temporaryDBModel">Temporary database model for optimized ID collection and moving</param>
    /// <param name="columns">Columns to use for insertion</param>
    /// <param name="sqlString">SQL command to use for insertion</param>
    /// <param name="token">Cancellation token</param>
    /// <param name="commandTimeout">Optional command timeout override</param>
    Task BulkInsertAsync(TableModel table, 
                         DatabaseWrapper source, 
                         DatabaseWrapper target, 
                         TemporaryDatabaseModel temporaryDBModel,
                         List<string> columns, 
                         string sqlString, 
                         CancellationToken token, 
                         int? commandTimeout = null);
}
