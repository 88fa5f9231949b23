using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.Shared;

using Valvaria.Project;

namespace Valvaria.Merger.ProjectPostMerge
{
    /// <summary>
    /// Post merge action which checks the integrity of the new project databases.
    /// </summary>
    public class DatabaseIntegrityCheck : IPostMergeAction
    {
        private LogContext _logContext;
        private Logger _logger;

        /// <summary>
        /// Creates an instance of <see cref="DatabaseIntegrityCheck"/>.
        /// </summary>
        /// <param name="databaseIntegrityLost">
        /// Action called when integrity check fails. By default, a no-op action. Eg. can be set to throw an exception on failure.
        /// </param>
        public DatabaseIntegrityCheck(Action<string>? databaseIntegrityLost = default)
        {
            // A null callback becomes a no-op, so OnIntegrityLost can always be invoked without a
            // null check.
            OnIntegrityLost = databaseIntegrityLost ?? (x => { });
        }

        /// <summary>
        /// Action called when integrity check fails. By default, a no-op action. Eg. can be set to throw an exception on failure.
        /// </summary>
        public Action<string> OnIntegrityLost { get; }

        /// <inheritdoc/>
        public Task PerformActionAsync(MergerConfiguration configuration, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            _logContext = configuration.LogContext;
            _logger = Logger.Get<DatabaseIntegrityCheck>(_logContext);

            IValvariaProject project = configuration.NewProjectInstance;

            // A true result here means a check failed, not that the databases are intact.
            if (CheckProjectDatabases(project, out string innerMessage, token))
            {
                var message = ValvaRiaMergerTranslations.DatabaseIntegrityLostMessage + innerMessage;
                _logger.Error(message);
                // The callback runs after the error is logged, so a throwing callback still leaves
                // the log entry.
                OnIntegrityLost(message);
            }

            return Task.CompletedTask;
        }

        private bool CheckProjectDatabases(IValvariaProject project, out string innerMessage, CancellationToken token)
        {
            // The meta database is checked only when the user database passes, so the message then
            // comes from the meta check alone; both checks run with recovery enabled.
            return !project.UserDatabase.CheckDBIntegrity(out innerMessage, this, recover: true, token)
                || !project.MetaDatabase.CheckDBIntegrity(out innerMessage, this, recover: true, token);
        }
    }
}
