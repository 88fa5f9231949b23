using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.Shared;

namespace Valvaria.Merger.ProjectPostMerge
{
    /// <summary>
    /// Post merge action which keeps the project documents: documents attached to a merged project
    /// refer to its PROJECT row (DOC_Record_REF), which after the merge is the single row of the
    /// merged project. Documents referring to the id of any merged project (target or source) are
    /// moved to the merged project's id.
    /// </summary>
    public class ProjectDocumentReferenceUpdater : IPostMergeAction
    {
        private const string ProjectIdQuery = "SELECT PRJ_PK FROM PROJECT";

        private Logger _logger;

        /// <inheritdoc/>
        public async Task PerformActionAsync(MergerConfiguration configuration, CancellationToken token)
        {
            _logger = Logger.Get<ProjectDocumentReferenceUpdater>(configuration.LogContext);
            var database = configuration.NewProjectInstance.UserDatabase;

            using var connection = database.CreateConnection();
            await connection.OpenAsync(token);
            var projectIds = (await database.QueryAsync<Guid>(connection, ProjectIdQuery, token: token)).ToList();
            if (projectIds.Count != 1)
            {
                // Without exactly one project row it is not known which project the documents belong to.
                return;
            }

            var projectId = projectIds[0];
            var formerIds = new HashSet<Guid>();
            foreach (var project in configuration.GetAllProjects())
            {
                using var projectConnection = project.UserDatabase.CreateConnection();
                formerIds.UnionWith(await project.UserDatabase.QueryAsync<Guid>(projectConnection, ProjectIdQuery, token: token));
            }

            formerIds.Remove(projectId);
            int updated = 0;
            foreach (var formerId in formerIds)
            {
                updated += await database.ExecuteAsync(connection,
                    "UPDATE DOCU SET DOC_Record_REF = @projectId WHERE DOC_Record_REF = @formerId",
                    new { projectId, formerId }, token);
            }

            _logger.Info(ValvaRiaMergerTranslations.PostMergeUpdatedRowsLog, nameof(ProjectDocumentReferenceUpdater), updated);
        }
    }
}
