using Dapper;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Merger.Shared;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectPostMerge
{
    /// <summary>
    /// Post merge action which gives a newly created project its own id: the merged PROJECT row
    /// carries the id of the project it was merged from, so the row gets a new primary key and every
    /// reference to the old one (declared and weak) follows it. The main program tells projects apart
    /// by this id.
    /// </summary>
    public class ProjectIdUpdater : IPostMergeAction
    {
        private const string ProjectTable = "PROJECT";

        private Logger _logger;

        /// <inheritdoc/>
        public async Task PerformActionAsync(MergerConfiguration configuration, CancellationToken token)
        {
            _logger = Logger.Get<ProjectIdUpdater>(configuration.LogContext);
            var database = configuration.NewProjectInstance.UserDatabase;
            var table = database.Model[ProjectTable];
            var primaryKey = table.PrimaryKey!.Columns.Single().Name;
            var otherColumns = string.Join(", ", table.Columns.Where(c => c.Name != primaryKey).Select(c => c.Name));
            var references = ReferencesProvider.GetReferencingForeignKeys(table, [new DatabaseWrapper(database, database.Model)]);

            using var connection = database.CreateConnection();
            await connection.OpenAsync(token);
            var oldIds = (await connection.QueryAsync<Guid>($"SELECT {primaryKey} FROM {ProjectTable}")).ToList();

            // The row is copied under the new id first, so the references always have a row to
            // point to; the old row goes last. All or nothing.
            using var transaction = connection.BeginTransaction();
            int updated = 0;
            foreach (var oldId in oldIds)
            {
                var ids = new { oldId, newId = Guid.NewGuid() };
                await connection.ExecuteAsync(
                    $"INSERT INTO {ProjectTable} ({primaryKey}, {otherColumns}) SELECT @newId, {otherColumns} FROM {ProjectTable} WHERE {primaryKey} = @oldId",
                    ids, transaction);
                foreach (var reference in references)
                {
                    updated += await connection.ExecuteAsync(
                        $"UPDATE {reference.Model.Table.Name} SET {reference.Model.Column.Name} = @newId WHERE {reference.Model.Column.Name} = @oldId",
                        ids, transaction);
                }

                updated += await connection.ExecuteAsync($"DELETE FROM {ProjectTable} WHERE {primaryKey} = @oldId", ids, transaction);
            }

            transaction.Commit();
            _logger.Info(ValvaRiaMergerTranslations.PostMergeUpdatedRowsLog, nameof(ProjectIdUpdater), updated);
        }
    }
}
