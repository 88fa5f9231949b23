/*
 * Pluggable merge strategy, listed in MergerOptions.CustomMergeStrategies. It reports a progress
 * weight and the tables it covers. It builds a duplicate-matching query condition for one row and
 * database type, and it removes duplicates asynchronously from the temporary project.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger;

public interface IMergeStrategy
{
    double StrategyProgressContribution { get; } 
    
    IReadOnlyList<RelevantTableModel> RelevantTables{get;}
    
        
    CommandWrapper GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType);
    
    Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject,
        TemporaryDatabaseModel temporaryDBModel,
        MergerConfiguration configuration,
        CancellationToken token);
}
