using System.Data;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMerge.MergeCondition;
using Valvaria.Merger.Shared;

namespace Valvaria.Merger;

/// <summary>
/// Collapses duplicate rows of one table, where a duplicate is a row whose unique column values all
/// match. Children are moved onto the kept row, then rows with no children in any listed child
/// table are marked deleted.
/// </summary>
public class ChildrenDependMergeStrategy : IMergeStrategy
{
    private readonly string _tableName;
    private readonly string _parentTableName;
    private readonly IReadOnlyList<string> _childrenTableNames;
    private readonly IReadOnlyList<UniqueColumn> _uniqueColumns;
    private readonly IReadOnlyList<string> _relevantColumns;
    private readonly MergerConditionBuilder? _childlessRowRemoveConstraints;
    
    private TemporaryDatabaseModel _temporaryDBModel;
    private CommandGenerator _commandGenerator;
    private MergerConfiguration _configuration;
    
    private LogContext _logContext;
    private Logger _logger;

    public ChildrenDependMergeStrategy(
        string tableName,
        string parentTable,
        IReadOnlyList<UniqueColumn> uniqueColumns,
        IReadOnlyList<string> childrenTableNames,
        IReadOnlyList<string>? relevantColumns = null,
        MergerConditionBuilder? childlessRowRemoveConstraints = null)
    {
        _tableName = tableName;
        _parentTableName = parentTable;
        _childrenTableNames = childrenTableNames;
        _uniqueColumns = uniqueColumns;
        _childlessRowRemoveConstraints = childlessRowRemoveConstraints;
        _relevantColumns = relevantColumns ?? Array.Empty<string>();
        // The unique columns come first and the relevant columns are added by Union, so a column
        // named in both lists appears once.
        RelevantTables = new[]
        {
            new RelevantTableModel(tableName, _uniqueColumns.Select(c => c.Name).Union(_relevantColumns))
        };
    }

    public IReadOnlyList<RelevantTableModel> RelevantTables { get; }
    
    public double StrategyProgressContribution => 12.7;

    /// <summary>
    /// Type of a unique column, used to build the expression that compares its values.
    /// </summary>
    public enum ColumnType
    {
        // Compared by the column value itself.
        Standard,
        // Compared by the date part of the column value.
        Date,
        // Compared by the time part of the column value.
        Time
    }
    
    /// <summary>
    /// Represents a column that is unique for a child table, and the type of the column.
    /// The type of the column is used to determine how to get the column's value for duplicate checking.
    /// </summary>
    public struct UniqueColumn
    {
        public UniqueColumn(string name, ColumnType type)
        {
            Name = name;
            Type = type;
        }
        
        public string Name { get; }
        public ColumnType Type { get; }
        public bool IsStandard => Type == ColumnType.Standard;
        
        public string Expression(DatabaseType databaseType)
        {
            if (IsStandard)
            {
                return Name;
            }
            // Date and Time columns are compared through an expression instead of the raw value.
            // On Sql both sides go through CONVERT(DATETIME, ...); on other databases the enum
            // name becomes the function, for example Date(col).
            return databaseType == DatabaseType.Sql ? $"CONVERT(DATETIME, {Name})" : $"{Type}({Name})";
        }
        
        public string ParameterExpression(DatabaseType databaseType)
        {
            if (IsStandard)
            {
                return "@" + Name;
            }
            // The parameter is converted to DATETIME2 first and then cast to DATETIME, so it takes
            // the same form as the column side built by Expression.
            return databaseType == DatabaseType.Sql ? 
                $"CAST(CONVERT(DATETIME2, @{Name}) AS DATETIME)" : 
                $"{Type}(@{Name})";
        }
        
        public override string ToString() => $"{Name}[{Type}]";
        
        /// <summary>
        /// Lets plain column names be passed where UniqueColumn is expected; such columns are
        /// compared by value.
        /// </summary>
        public static implicit operator UniqueColumn(string name) => 
            new UniqueColumn(name, ColumnType.Standard);
    }

    public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel,
        MergerConfiguration configuration, CancellationToken token)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _logContext = configuration.LogContext;
        
        _logger = Logger.Get<ChildrenDependMergeStrategy>(configuration.LogContext);
        _logger.Info(ValvaRiaMergerTranslations.ChildrenDependMergeStrategyLog,
            nameof(ChildrenDependMergeStrategy), _tableName);
        _logger.Debug(ValvaRiaMergerTranslations.ChildrenDependMergeStrategyDetailsLog, nameof(ChildrenDependMergeStrategy), _tableName,
         string.Join(",", _uniqueColumns), string.Join(",", _childrenTableNames));
        // The order matters. Duplicates are merged first so their children end up on the kept row,
        // and only then are rows without children removed.
        await MergeTableDuplicatesAsync(temporaryProject.UserDatabase, temporaryProject.MetaDatabase, token);
        await RemoveRowsWithNoChildrenAsync(temporaryProject.UserDatabase, token);
    }

    public CommandWrapper? GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row, DatabaseType databaseType)
    {
        // Only this strategy's table gets a duplicate condition. For every other table, null means
        // no condition is added.
        if (!table.Name.Equals(_tableName, StringComparison.InvariantCultureIgnoreCase))
        {
            return null;
        }
        // Every unique column must be equal. For example, with columns A and DT[Date] the
        // condition is A=@A AND Date(DT)=Date(@DT), each side passed through TransformColumn.
        var sql = string.Join(" AND ", _uniqueColumns.Select(c =>
        {
            var columnModel = table[c.Name];
            return CommandGenerator.TransformColumn(columnModel, c.Expression(databaseType)) + "=" +
                   CommandGenerator.TransformColumn(columnModel, c.ParameterExpression(databaseType));
        }));
        return new CommandWrapper(sql);
    }

    /// <summary>
    /// Gets all the duplicate entries of the table. Using the duplicates query constraint,
    /// it gets the master primary key for the source and target rows.
    /// It then sets the children pointers for all children tables and finally deletes the duplicate rows.
    /// </summary>
    private async Task MergeTableDuplicatesAsync(DatabaseWrapper database, DatabaseWrapper metaDatabase, CancellationToken token)        
    {
        _logger.Debug(ValvaRiaMergerTranslations.FindingAndMergingDuplicatesLog);
        var tableModel = database.Model[_tableName];

        var childrenCountCommandParameters = GetChildrenParameters(database, tableModel);
        
        var expressions = _uniqueColumns.ToDictionary(c => c.Name, c => c.Expression(database.Handler.Address.Type));
        var constraintModel = new IndexModel(tableModel, "",
            _uniqueColumns.Select(c => tableModel[c.Name]).ToArray(), false);
        
        var duplicatesQuery = _commandGenerator.GetDuplicatesCommand(constraintModel, expressions);

        using var reader = await database.Handler.ExecuteReaderAsync(database.Connection, duplicatesQuery, token: token);
        
        var readerColumns = reader.GetAllColumns();
        
        while (await reader.ReadAsync(token))
        {
            var constraint = new ConstraintWrapper(constraintModel, reader.ToDictionary(readerColumns));
            _logger.Debug(ValvaRiaMergerTranslations.ChildrenResolvingPotentialConflictLog, constraint.Values.ToLoggable());
            
            // Whenever we have a duplicate row, we keep one of them and remove the other. To preserve the information
            // in child entries, we need to redirect the children pointer to the row we keep.
            // We do this by swapping the primary key of the row we remove and the row we keep,
            // so that the children pointer points to the correct row.
            var sourceOrderNumber =
                await QueryHelper.GetTargetOrderNumber(_commandGenerator, database, constraint, token, true, false, expressions);
            var targetOrderNumber =
                await QueryHelper.GetTargetOrderNumber(_commandGenerator, database, constraint, token, false, false, expressions);
            // If both lookups return the same order number, there is no second row to merge into,
            // so this group is skipped.
            if (sourceOrderNumber == targetOrderNumber)
            {
                continue;
            }
            
            var sourcePrimaryKey = await QueryHelper.GetMasterPrimaryKeyAsync(_commandGenerator, database, constraint,
                sourceOrderNumber, token, expressions: expressions);
            var targetPrimaryKey = await QueryHelper.GetMasterPrimaryKeyAsync(_commandGenerator, database, constraint,
                targetOrderNumber, token, expressions: expressions);

            // If either row cannot be resolved to a primary key, the group is skipped and no row
            // is changed.
            if (sourcePrimaryKey == null || targetPrimaryKey == null)
            {
                continue;
            }
            
            var sourceChildrenCountCommand =
                _commandGenerator.GetTotalChildrenCountCommand(sourcePrimaryKey, childrenCountCommandParameters);
            var sourceChildrenCount = (await database.Handler.QueryAsync<int>(database.Connection, sourceChildrenCountCommand.Sql,
                sourceChildrenCountCommand.Parameters, token)).Single();
            
            var targetChildrenCountCommand =
                _commandGenerator.GetTotalChildrenCountCommand(targetPrimaryKey, childrenCountCommandParameters);
            var targetChildrenCount = (await database.Handler.QueryAsync<int>(database.Connection, targetChildrenCountCommand.Sql,
                targetChildrenCountCommand.Parameters, token)).Single();

            // If there are no children in the source row, we do not need to swap the rows.
            // The algorithm made so that when we do not have children in one of the duplicate rows, we will always want to keep it.
            if (targetChildrenCount != 0 || sourceChildrenCount <= 0)
            {
                continue;
            }
            _logger.Debug(ValvaRiaMergerTranslations.MergingIntoLog, sourcePrimaryKey.Values.ToLoggable(), targetPrimaryKey.Values.ToLoggable());
            
            var table = new TableWrapper(tableModel, database);
            // The foreign keys are switched in both the meta and the user database, so references
            // in each of them follow the row that is kept.
            await QueryHelper.SwitchForeignKeysAndUpdateRowAsync(_commandGenerator, table,
                [metaDatabase, database], targetPrimaryKey, sourcePrimaryKey,
                targetOrderNumber, sourceOrderNumber, _logger, _logContext, token: token);
            
            // The source row is deleted, limited to the target's order number. The null branch
            // cannot be reached here, because equal order numbers were skipped earlier.
            await QueryHelper.DeleteRowsAsync(_commandGenerator, table.Database, sourcePrimaryKey,
                targetOrderNumber == sourceOrderNumber ? null : targetOrderNumber, token);
        }
    }

    /// <summary>
    /// Marks the rows of the table that have no children as deleted, optionally limited by the configured
    /// childless row constraints.
    /// </summary>
    private async Task RemoveRowsWithNoChildrenAsync(DatabaseWrapper database, CancellationToken token)
    {
        _logger.Debug(ValvaRiaMergerTranslations.RemovingNoChildrenRows);
        
        var tableModel = database.Model[_tableName];
        // If the table has no foreign key to the parent table, this is null.
        var foreignKeyConstraint = tableModel.ForeignKeys.FirstOrDefault(k => k.PrincipalTable.Name == _parentTableName);

        // The deleted marking works through a single-column primary key, so a composite key stops
        // the whole strategy with an exception.
        if (tableModel.PrimaryKey.Columns.Count > 1)
        {
            // Do not support single reference update for multicolumn primary key tables.
            throw new Exception("Tables with multicolumn primary keys not supported");
        }

        var constraintSql = _childlessRowRemoveConstraints?.Build();
        var childrenParameters = GetChildrenParameters(database, tableModel);

        var replacementExpressions =
            _uniqueColumns.Where(c => c.Type == ColumnType.Date || c.Type == ColumnType.Time)
                .OrderBy(c => c.Type != ColumnType.Date)
                .ToDictionary(c => c.Name, c => c.Expression(database.Handler.Address.Type));
        // An empty or missing condition means every childless row is marked. Otherwise only rows
        // that match the built constraint are marked.
        var rowConstraint = (string.IsNullOrEmpty(constraintSql))
            ? null
            : new CommandGenerator.RowConstraint(constraintSql, _relevantColumns,
                _childlessRowRemoveConstraints!.Parameters);
        var setAsRemovedCommand =
            _commandGenerator.GetSetRowsAsDeletedWithNotChildrenCommand(tableModel.PrimaryKey, foreignKeyConstraint,
                childrenParameters, replacementExpressions, rowConstraint);
        
        await database.Handler.ExecuteAsync(database.Connection, setAsRemovedCommand.Sql, setAsRemovedCommand.Parameters, token: token);
       
    }

    /// <summary>
    /// Creates a list that contains all the children tables, where each index contains the pair of a children table name and the foreign key that links it to the primary table.
    /// </summary>
    private IReadOnlyList<(string Table, string
            ForeignKey)>
        GetChildrenParameters(DatabaseWrapper database, TableModel tableModel)
    {
        // Each child table must have a foreign key to this table, or First throws. If there are
        // several, only the first one found is used.
        return _childrenTableNames.Select(t => (t,
            database.Model[t].ForeignKeys.First(f =>
                f.PrincipalTable.Name.Equals(tableModel.Name)).Column.Name)).ToList();
    }
}
