/*
 * Picks one default job for each of three job types in the merged project's user database and
 * rewrites the JOB_IsDefault flags to match. A ranking query first returns the top non-deleted job
 * per type. If it finds any, one transaction clears every existing default flag and then sets the
 * flag on the chosen IDs. A failure during the update rolls the transaction back and is logged.
 */
using System.Linq;

using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Project;

namespace Valvaria.Merger.ProjectPostMerge
{
    /// <summary>
    /// Post merge action which ensures that the default job is preserved in the merged project.
    /// In Order to achieve this, the default job information is read
    /// and after all changes set DefaultJob flag are reset and set again.
    /// </summary>
    public class DefaultJobUpdater : IPostMergeAction
    {
        /// <summary>
        /// These three types are the only ones ranked, and each yields at most one row, so up to
        /// three IDs come back.
        /// </summary>
        private const string JOB_Type_TVI = "TVI";
        private const string JOB_Type_REH = "REH";
        private const string JOB_Type_CLN = "CLN";

        private LogContext _logContext;
        private Logger _logger;

        /// <inheritdoc/>
        public async Task PerformActionAsync(MergerConfiguration configuration, CancellationToken token)
        {
            _logContext = configuration.LogContext;
            _logger = Logger.Get<DefaultJobUpdater>(_logContext);

            var database = configuration.NewProjectInstance.UserDatabase;

            var defaultJobIds = (await GetDefaultJobIdsAsync(database, token)).ToList();
            // When no job is ranked, the method returns before touching any flag, so the existing
            // defaults stay as they were.
            if (!defaultJobIds.Any())
            {
                return;
            }

            using var connection = database.CreateConnection();
            connection.Open();
            // Both updates share one transaction, so clearing and setting land together; without
            // it, a failed second update would leave no default job at all.
            using var transaction = connection.BeginTransaction();
            using var command = connection.CreateCommand();
            command.Transaction = transaction;

            try
            {
                // reset default job flags
                command.CommandText = $"UPDATE JOB SET JOB_IsDefault = 0 WHERE JOB_IsDefault = 1";
                await command.ExecuteNonQueryAsync(token);

                // set the default job flag for the identified jobs
                var idList = string.Join(",", defaultJobIds.Select(id => $"'{id}'"));
                // Each Guid is quoted, so IDs g1 and g2 give IN ('g1','g2').
                command.CommandText = $"UPDATE JOB SET JOB_IsDefault = 1 WHERE JOB_PK IN ({idList})";
                await command.ExecuteNonQueryAsync(token);

                transaction.Commit();
            }
            catch (Exception ex)
            {
                // The rollback restores the flags cleared by the first update; the exception is
                // logged and not rethrown.
                transaction.Rollback();
                _logger.Exception("Failed to update default jobs", ex, nameof(PerformActionAsync));
            }
        }

        private async Task<IEnumerable<Guid>> GetDefaultJobIdsAsync(IDatabaseHandler database, CancellationToken token)
        {
            // This connection is separate from the one used for the update and is disposed once
            // the result list is built.
            using var connection = database.CreateConnection();
            var sql = GetDefaultJobIdsQuery();
            return (await database.QueryAsync<Guid>(connection, sql, token: token)).ToList();
        }

        private string GetDefaultJobIdsQuery()
        {
            // Within each job type, jobs with all six default section, node and lateral references
            // set rank first, then dated jobs before undated ones, then the earliest date. For
            // example, of two fully referenced TVI jobs, the one dated earlier gets rn 1. Among
            // exact ties, the database decides which row wins.
            var jobsOrderedByDate = $@"
                SELECT 
                    JOB_PK, 
                    ROW_NUMBER() OVER (
                        PARTITION BY JOB_Type 
                        ORDER BY 
                        CASE WHEN 
                            JOB_DefSectionCat_REF IS NOT NULL AND
                            JOB_DefSectionTpl_REF IS NOT NULL AND
                            JOB_DefNodeCat_REF IS NOT NULL AND
                            JOB_DefNodeTpl_REF IS NOT NULL AND
                            JOB_DefLateralCat_REF IS NOT NULL AND
                            JOB_DefLateralTpl_REF IS NOT NULL
                        THEN 0 ELSE 1 END,
                        CASE WHEN JOB_Date IS NULL THEN 1 ELSE 0 END,
                        JOB_Date
                    ) AS rn
                FROM JOB
                WHERE JOB_Type IN ('{JOB_Type_TVI}', '{JOB_Type_REH}', '{JOB_Type_CLN}')
                AND JOB_Deleted IS NULL
            ";

            // Keeping only rn = 1 leaves one job for each of the three types that is present.
            return $"SELECT JOB_PK FROM ({jobsOrderedByDate}) AS sub WHERE rn = 1";
        }
    }
}
