using System.Text.RegularExpressions;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidators;
using Valvaria.Merger.Shared;

namespace Valvaria.Merger.ProjectPostMerge
{
    /// <summary>
    /// Post merge action which brings the merged project onto the target's templates and catalogs:
    /// every template or catalog reference to an id the user declared equivalent to a target one
    /// (the template validator's EquivalentTemplatesAndCatalogs) is replaced by that target id, and
    /// a template and catalog set chosen while solving the validation (TargetCatalogAndTemplate)
    /// becomes the default set of every job.
    /// </summary>
    public class TemplateUpdater : IPostMergeAction
    {
        /// <summary>
        /// Reference columns to templates and catalogs, e.g. JOB_DefSectionTpl_REF, INS_Catalog_REF.
        /// </summary>
        private static readonly Regex TemplateReferenceColumn = new("(Tpl|Cat|Template|Catalog)_REF$", RegexOptions.IgnoreCase);

        private Logger _logger;

        /// <inheritdoc/>
        public async Task PerformActionAsync(MergerConfiguration configuration, CancellationToken token)
        {
            _logger = Logger.Get<TemplateUpdater>(configuration.LogContext);
            var database = configuration.NewProjectInstance.UserDatabase;
            var equivalents = configuration.Options.Validators.OfType<ProjectTemplateValidator>()
                .SelectMany(v => v.EquivalentTemplatesAndCatalogs)
                .Where(e => e.Key != e.Value)
                .ToList();
            var columns = database.Model.Tables
                .SelectMany(t => t.Columns.Where(c => TemplateReferenceColumn.IsMatch(c.Name)))
                .ToList();

            int updated = 0;
            using var connection = database.CreateConnection();
            await connection.OpenAsync(token);
            foreach (var (source, target) in equivalents)
            {
                foreach (var column in columns)
                {
                    updated += await database.ExecuteAsync(connection,
                        $"UPDATE {column.ParentTable.Name} SET {column.Name} = @target WHERE {column.Name} = @source",
                        new { source, target }, token);
                }
            }

            var chosen = configuration.TargetCatalogAndTemplate;
            if (chosen != null)
            {
                updated += await database.ExecuteAsync(connection,
                    "UPDATE JOB SET JOB_DefSectionTpl_REF = @SectionTemplateId, JOB_DefSectionCat_REF = @SectionCatalogId, " +
                    "JOB_DefLateralTpl_REF = @LateralTemplateId, JOB_DefLateralCat_REF = @LateralCatalogId, " +
                    "JOB_DefNodeTpl_REF = @NodeTemplateId, JOB_DefNodeCat_REF = @NodeCatalogId WHERE JOB_Deleted IS NULL",
                    chosen, token);
            }

            _logger.Info(ValvaRiaMergerTranslations.PostMergeUpdatedRowsLog, nameof(TemplateUpdater), updated);
        }
    }
}
