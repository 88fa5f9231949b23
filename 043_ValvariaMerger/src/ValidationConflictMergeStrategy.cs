/*
 * A merge strategy that resolves the user's merge conflicts in the temporary merged database and
 * builds duplicate-match conditions from the validators' table models. The constructor indexes
 * those table models by validator class name, and RelevantTables merges them by table name.
 * RemoveDuplicatesAsync must run before MergeConflictsAsync, because it sets the configuration,
 * logger, command generator and resolver list that MergeConflictsAsync uses.
 * GetDuplicatesQueryCondition reads only the solver manager and the validator tables, so it does
 * not depend on that call.
 */
using System.Data.Common;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.ProjectMerge.ValidationResolve;
using Valvaria.Merger.ProjectMerge.ValidationResolve.Conflict;
using Valvaria.Merger.ProjectMerge.ValidationResolve.ConflictItem;
using Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidation;
using Valvaria.Merger.ProjectValidationSolving;
using Valvaria.Merger.Shared;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Model;



namespace Valvaria.Merger;

public class ValidationConflictMergeStrategy : IMergeStrategy
{
    private TemporaryDatabaseModel _temporaryDBModel;
    private CommandGenerator _commandGenerator;
    private MergerConfiguration _configuration;
    private LogContext _logContext;
    private Logger _logger;
    private IList<IConflict> _mergeConflicts;
    private IValidationSolverManager _solverManager;
    private IReadOnlyDictionary<string, IEnumerable<ValidationTableModel>> _validatorTables;
    private IReadOnlyList<IValidationResolveStrategy> _validationResolvers;

    public double StrategyProgressContribution => 1d;

    public ValidationConflictMergeStrategy(IValidationSolverManager solverManager,
        IEnumerable<IValidator> validators)
    {
        _solverManager = solverManager;
        // Validators without a table model are left out; two validators with the same class name
        // would make ToDictionary throw, because the class name is the key.
        _validatorTables = validators
            .Where(v => v.ValidationTableModel != null)
            .ToDictionary(
                v => v.GetType().Name,
                v => v.ValidationTableModel
            );
    }

    /// <summary>
    /// Table models from different validators that share a table name are combined with
    /// ValidationTableModel.Concat, so each table appears once with the column names of all of its
    /// models.
    /// </summary>
    public IReadOnlyList<RelevantTableModel> RelevantTables
    {
        get
        {
            return _validatorTables
                .SelectMany(v => v.Value ?? Array.Empty<ValidationTableModel>())
                .GroupBy(t => t.Name)
                .Select(g => ValidationTableModel.Concat(g))
                .Select(t => new RelevantTableModel(t.Name, t.Columns.Keys))
                .ToList();
        }
    }

    public async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel,
        MergerConfiguration configuration, CancellationToken token)
    {
        _temporaryDBModel = temporaryDBModel;
        _commandGenerator = new CommandGenerator(temporaryDBModel);
        _configuration = configuration;
        _mergeConflicts = configuration.Options.MergeConflicts;
        _logContext = configuration.LogContext;
        _logger = Logger.Get<ValidationConflictMergeStrategy>(configuration.LogContext);
        _logger.Info(ValvaRiaMergerTranslations.ValidationConflictMergeStrategyLog, nameof(ValidationConflictMergeStrategy));
        _logger.Debug(
            ValvaRiaMergerTranslations.ValidationConflictMergeStrategyDetailsLog,
            nameof(ValidationConflictMergeStrategy), 
            _mergeConflicts.Select(c => c.TableName)
            );

        // The order matters: MergeConflictsAsync uses the first resolver whose CanHandle accepts a
        // conflict, so earlier entries win.
        _validationResolvers = new List<IValidationResolveStrategy>()
        {
            new KeepSingleResolutionStrategy(_commandGenerator, new ItemPrimaryKeySubstitutionHandler(_temporaryDBModel, _commandGenerator, _logger), new ItemRemovalHandler(_commandGenerator), _logger),
            new MergeIntoResolutionStrategy(_commandGenerator, _logger, _logContext),
            new AddOnlyResolutionStrategy(_commandGenerator, _logger),
            new SingletonTableResolutionStrategy(temporaryProject.UserDatabase, _temporaryDBModel)
        };

        await MergeConflictsAsync(temporaryProject.UserDatabase, token);
    }

    /// <summary>
    /// Only validators that reported errors take part, matched by comparing the error keys with
    /// validator class names. The method returns null when nothing was reported or no reported
    /// validator covers this table. Otherwise the unique columns of the merged model are joined
    /// with OR, so a row that matches on any one of them counts as a duplicate. Example: unique
    /// columns Code and Name give "&lt;Code compare&gt; OR &lt;Name compare&gt;". If no column is
    /// unique, the join produces an empty string rather than null.
    /// </summary>
    public CommandWrapper GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object> row,
        Valvaria.Project.Connection.DatabaseType databaseType)
    {
        var reportedValidators = _solverManager.GetValidationErrors()?.Keys.ToHashSet();
        if (reportedValidators == null || reportedValidators.Count < 1)
        {
            return null;
        }

        var validatorTables = _validatorTables
            .Where(t => reportedValidators.Contains(t.Key))
            .SelectMany(t => t.Value)
            .Where(t => t.Name == table.Name)
            .ToList();

        if (validatorTables == null || validatorTables.Count() < 1)
        {
            return null;
        }

        var uniqueColumns = ValidationTableModel.Concat(validatorTables).Columns.Values.Where(c => c.IsUnique == true);


        return new CommandWrapper(string.Join(
            " OR ",
            uniqueColumns.Select(c => CommandGenerator.GetColumnCompare(table[c.Name])
        )), null);
    }

    /// <summary>
    /// Conflicts are resolved one after another in their configured order, each awaited before the
    /// next begins; the table is looked up in the database model by the conflict's table name.
    /// </summary>
    public async Task MergeConflictsAsync(DatabaseWrapper database, CancellationToken token)
    {
        foreach (var conflict in _configuration.Options.MergeConflicts)
        {
            var table = database.Model[conflict.TableName];
            var columns = string.Join(", ", conflict.Columns);
            _logger.Debug($"Resolving duplicates for Table: {table.Name} columns: {columns}");
            var strategy = _validationResolvers.FirstOrDefault(r => r.CanHandle(conflict));
            // A conflict that no resolver accepts is logged and skipped, so its rows stay as they
            // are.
            if (strategy == null)
            {
                // Example: SelectedItemIndex null becomes -1, ElementAtOrDefault returns null, and
                // the logged winner is an empty string.
                var winnerId = conflict.Items.ElementAtOrDefault(conflict.SelectedItemIndex ?? -1)?.Identifier ?? string.Empty;
                _logger.Warn(ValvaRiaMergerTranslations.ValidationConflictMergeStrategyConflictResolveFailedLog, winnerId, conflict.TableName);
                continue;
            }
            else
            {
                _logger.Debug($"Selected resolution strategy: {strategy.GetType().Name} for Table: {conflict.TableName}");
                await strategy.ResolveConflictAsync(_configuration, database, table, conflict, token);
            }
        }
    }
}
