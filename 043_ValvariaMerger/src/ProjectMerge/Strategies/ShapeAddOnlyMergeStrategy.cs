/*
 * Merges one table by adding rows and keeping every shape, only renaming unique keys that clash.
 * The public RemoveDuplicatesAsync stores the temporary database model, a command generator, the
 * configuration and a logger, which the private methods below depend on. It then groups rows by
 * the unique column and reads each group's shapes. When the groups' shape end points do not all
 * match within the project's precision, every row but one gets a numbered suffix on its key. If
 * the project has no precision, nothing is changed.
 */
#nullable enable

using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using LorlaRel.NDK;
using Valvaria.Merger.Geometry.Interfaces;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.ProjectMerge.Strategies
{
    public class ShapeAddOnlyMergeStrategy : IMergeStrategy
    {
        /// <summary>
        /// Upper limit on how many suffix numbers GetNextUniqueKeyCount tries for one row before it
        /// throws.
        /// </summary>
        private const int MaxKeyGenerationAttempts = 1000;

        private readonly string _tableName;
        private readonly string _uniqueColumnName;
        private readonly string _shapeColumnName;
        private readonly IShapeWKTService _shapeService;
        private readonly IProjectUnitService _projectUnitService;
        private readonly IProjectCoordinateSystemService _projectCoordinateService;
        /// <summary>
        /// These four fields are null until the public RemoveDuplicatesAsync sets them.
        /// </summary>
        private TemporaryDatabaseModel _temporaryDBModel = null!;
        private CommandGenerator _commandGenerator = null!;
        private MergerConfiguration _configuration = null!;
        private Logger _logger = null!;

        public ShapeAddOnlyMergeStrategy(
            IShapeWKTService shapeService,
            IProjectUnitService projectUnitService,
            IProjectCoordinateSystemService projectCoordinateService,
            string tableName,
            string shapeColumnName,
            string uniqueColumnName)
        {
            _shapeService = shapeService;
            _projectCoordinateService = projectCoordinateService;
            _projectUnitService = projectUnitService;
            _tableName = tableName;
            _shapeColumnName = shapeColumnName;
            _uniqueColumnName = uniqueColumnName;

            // Only the unique and shape columns of this one table are declared for the merge.
            RelevantTables = [
                new RelevantTableModel(tableName, [_uniqueColumnName, _shapeColumnName])
                ];
        }

        public double StrategyProgressContribution => 5d;

        public IReadOnlyList<RelevantTableModel> RelevantTables { get; }

        /// <summary>
        /// Other tables get null, while rows of this table are compared on the unique column alone.
        /// </summary>
        public CommandWrapper? GetDuplicatesQueryCondition(TableModel table, IDictionary<string, object?> row, DatabaseType databaseType)
        {
            if (!table.Name.Equals(_tableName, StringComparison.InvariantCultureIgnoreCase))
            {
                return null;
            }

            return new CommandWrapper(CommandGenerator.GetColumnCompare(table[_uniqueColumnName]));
        }

        public Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, TemporaryDatabaseModel temporaryDBModel, MergerConfiguration configuration, CancellationToken token)
        {
            this._temporaryDBModel = temporaryDBModel;
            _commandGenerator = new CommandGenerator(temporaryDBModel);
            _configuration = configuration;
            _logger = Logger.Get<ShapeAddOnlyMergeStrategy>(configuration.LogContext, nameof(RemoveDuplicatesAsync));

            _logger.Info("Starting shape-add-only duplicate cleanup for {0}.", _tableName);
            _logger.Debug("Using unique column {0} and shape column {1}.", _uniqueColumnName, _shapeColumnName);
            return RemoveDuplicatesAsync(temporaryProject, token);
        }

        private async Task RemoveDuplicatesAsync(ProjectWrapper temporaryProject, CancellationToken token)
        {
            var project = temporaryProject.Project;
            var projectCoordinateSystem = await _projectCoordinateService.GetProjectCoordindateAsync(project, token);
            // A null precision makes the cleanup return at once, leaving duplicate keys untouched.
            var precision = _projectUnitService.GetPrecision(projectCoordinateSystem, _logger);

            if (precision == null)
            {
                return;
            }

            var database = temporaryProject.UserDatabase;
            var tableName = _tableName;
            var tableModel = database.Model[tableName];
            // Rows are grouped by the unique column and, when the table has one, also by its
            // deleted flag.
            var columns = new List<ColumnModel>([tableModel[_uniqueColumnName]]);

            if (tableModel.IsDeletedColumn is not null)
            {
                columns.Add(tableModel.IsDeletedColumn);
            }

            // The temporary database's order column serves as the primary key, so single rows can
            // be addressed by their order number.
            var primaryKeyModel = new PrimaryKeyModel("", tableModel,
                [new ColumnModel(tableModel, _temporaryDBModel.OrderColumn, false, ColumnDataType.Integer)]
                );

            // The primary key is set on a new TableModel built from the same columns, not on the
            // table in database.Model.
            tableModel = new TableModel(tableModel.Name, tableModel.Columns.ToDictionary(c => c.Name, c => c));
            tableModel.PrimaryKey = primaryKeyModel;

            var constraintModel = new IndexModel(
                tableModel,
                "",
                columns,
                isUnique: true);

            // Each row read holds values for the constraint columns, and those values then select
            // the rows of one group.
            var duplicateRowsCommand = _commandGenerator.GetDuplicatesCommand(constraintModel, null);
            using var reader = await database.Handler.ExecuteReaderAsync(database.Connection, duplicateRowsCommand, token: token);

            var readerColumns = reader.GetAllColumns();
            while (await reader.ReadAsync(token))
            {
                var values = reader.ToDictionary(readerColumns);
                var constraint = new ConstraintWrapper(constraintModel, values);
                var columnsToRead = new[] { _shapeColumnName };

                // Only the shape column of the rows matching this group's values is read.
                var shapesCommand = _commandGenerator.GetRowCommand(constraint, null, columnsToRead);
                var shapes = await database.Handler.QueryAsync<string>(database.Connection, shapesCommand.Sql, shapesCommand.Parameters, token);

                // Keys stay as they are when all shapes in the group have similar ends; otherwise
                // they are renamed.
                if (!DoAllShapesHaveSimilarEnds(shapes, precision.Value))
                {
                    await UpdateDuplicateShapeKeysAsync(database, tableModel, constraint, token);
                }
            }
        }

        /// <summary>
        /// An unparsable shape, or a shape with no end vertices, gives false, which leads to
        /// renaming. Shapes are compared in pairs, each pair once, so three shapes give three
        /// comparisons. With zero or one shape there are no pairs, so the result is true.
        /// </summary>
        private bool DoAllShapesHaveSimilarEnds(IEnumerable<string?> wktShapes, double precision)
        {
            var shapes = wktShapes.Select(shape => ShapeWKT.Parse(shape)).ToList();
            if (shapes.Any(s => s == null))
                return false;

            var shapesPoints = shapes
                .Select(s => _shapeService.GetShapeEndVertices(s!)?
                    .Select(p => _shapeService.FlattenPoint(p)))
                .ToList();

            if(shapesPoints.Any(s => s == null))
                return false;

            return shapesPoints
                .SelectMany((x, i) => shapesPoints.Skip(i + 1).Select(y => (x!, y!)))
                .All(pair => _shapeService.AreSimilar(pair.Item1, pair.Item2, precision));
        }

        private async Task UpdateDuplicateShapeKeysAsync(DatabaseWrapper database, TableModel tableModel, ConstraintWrapper constraint, CancellationToken token)
        {
            // The row at the order number returned with max: false keeps its key; all other rows
            // of the group are renamed.
            var targetOrder = await QueryHelper.GetTargetOrderNumber(_commandGenerator, database, constraint, token, max: false);

            // AreEqual compares boxed values with Equals, so this long only matches a long value
            // in a row's key.
            var minPrimaryKey = new ConstraintWrapper(tableModel.PrimaryKey!, new Dictionary<string, object> { [_temporaryDBModel.OrderColumn] = (long)targetOrder });
            var allDuplicates = await QueryHelper.GetAllPrimaryKeysAsync(_commandGenerator, database, constraint, token);
            // The count is shared across the group's rows, so renamed rows get rising suffixes
            // such as _1 and _2, with numbers skipped where a key is taken.
            var count = 1;
            foreach (var row in allDuplicates.Where(p => !AreEqual(p, minPrimaryKey)))
            {
                // The update targets one row, using its order key together with the group's
                // values.
                var updateConstraint = ConstraintWrapper.Concat(row, constraint);
                count = GetNextUniqueKeyCount(database, updateConstraint, count);

                var concatOperator = CommandGenerator.GetConcatOperator(database.Handler.Address.Type);
                // Appends "_" and the count to the current key, treating null as empty, so "A"
                // becomes "A_1" and null becomes "_1".
                var shapeKeyUpdateCommand = _commandGenerator.GetColumnUpdateByConstraintCommand(updateConstraint, [(_uniqueColumnName, $"COALESCE({_uniqueColumnName}, '') {concatOperator} '_{count}'")]);
                await database.Handler.ExecuteAsync(database.Connection, shapeKeyUpdateCommand.Sql, shapeKeyUpdateCommand.Parameters, token);
                // The next row starts its search one higher.
                ++count;
            }
        }

        /// <summary>
        /// True when every entry of l is also in r. The check goes one way only, so an l with fewer
        /// entries can still match.
        /// </summary>
        private bool AreEqual(ConstraintWrapper l, ConstraintWrapper r)
        {
            return !l.Values.Except(r.Values).Any();
        }

        /// <summary>
        /// Only values whose column name contains "key" (any case) are checked. If there are none,
        /// initialCount is returned unchecked. Otherwise each count is tried in turn until
        /// "value_count" is unused: with key "A" and count 1, if "A_1" is taken and "A_2" is free,
        /// it returns 2. After MaxKeyGenerationAttempts tries it throws.
        /// </summary>
        private int GetNextUniqueKeyCount(DatabaseWrapper database, ConstraintWrapper updateConstraint, int initialCount)
        {
            var count = initialCount;
            var merges = updateConstraint
                .Values
                .Where(x => x.Key.Contains("key", StringComparison.InvariantCultureIgnoreCase))
                .ToDictionary(x => x.Key, y => y.Value);

            if (merges.Count == 0)
            {
                return count;
            }

            while (count - initialCount < MaxKeyGenerationAttempts)
            {
                var uniquenessModifications = merges.ToDictionary(x => x.Key, y => (object?)$"{y.Value}_{count}");
                if (!QueryHelper.CheckKeyIsUsed(_configuration, database, _tableName, _uniqueColumnName, uniquenessModifications))
                {
                    return count;
                }

                ++count;
            }

            throw new InvalidOperationException($"Unable to generate a unique key for table '{_tableName}' after {MaxKeyGenerationAttempts} attempts.");
        }
    }
}
