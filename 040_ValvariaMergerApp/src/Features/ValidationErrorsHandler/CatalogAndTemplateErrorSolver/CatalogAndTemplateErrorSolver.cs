/*
 * Resolves a template mismatch between merge projects. It reads from every project the distinct
 * combinations of default templates and catalogs its jobs use, shows them in a selector dialog and
 * stores the picked combination in the configuration. Solve returns whether a choice was stored,
 * so the caller can validate again. It returns false without showing a dialog when no combination
 * has a template.
 */
using System.Windows;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Project;

namespace Valvaria.Merger.App.Features.ValidationErrorsHandler.CatalogAndTemplateErrorSolver
{
    /// <summary>
    /// Solves a template mismatch by letting the user pick the template and catalog set the merged
    /// project uses; the choice goes to the configuration's TargetCatalogAndTemplate.
    /// </summary>
    internal class CatalogAndTemplateErrorSolver : IValidationErrorSolver
    {
        /// <summary>
        /// The order is fixed: ReadTemplateSets maps indexes 0 to 5 onto the section, lateral and
        /// node template and catalog, and reads the job count at index 6.
        /// </summary>
        private static readonly string[] Columns =
        {
            "JOB_DefSectionTpl_REF", "JOB_DefSectionCat_REF", "JOB_DefLateralTpl_REF",
            "JOB_DefLateralCat_REF", "JOB_DefNodeTpl_REF", "JOB_DefNodeCat_REF"
        };

        /// <summary>
        /// True when a set was chosen, so validation runs again with it; false when the user cancelled.
        /// </summary>
        public bool Solve(ValidationResultData validationResult, MergerConfiguration _configuration, Logger logger)
        {
            var items = ReadTemplateSets(_configuration.GetAllProjects(), logger);
            if (items.Count == 0)
                return false;

            var viewModel = new CatalogAndTemplateSelectorViewModel(items);
            // Invoke runs the modal dialog on the UI thread and blocks until it closes, so Solve
            // can be called from another thread.
            bool? accepted = Application.Current.Dispatcher.Invoke(() =>
                new CatalogAndTemplateSelectorWindow { DataContext = viewModel, Owner = Application.Current.MainWindow }.ShowDialog());
            // Any dialog answer other than true, or a missing selection, stores nothing.
            if (accepted != true || viewModel.SelectedTemplate == null)
                return false;

            var selected = viewModel.SelectedTemplate;
            _configuration.TargetCatalogAndTemplate = new CatalogTemplateData
            {
                SectionTemplateId = selected.SectionTemplateId,
                SectionCatalogId = selected.SectionCatalogId,
                LateralTemplateId = selected.LateralTemplateId,
                LateralCatalogId = selected.LateralCatalogId,
                NodeTemplateId = selected.NodeTemplateId,
                NodeCatalogId = selected.NodeCatalogId
            };
            logger.Info("Template and catalog set chosen for the merged project: {0}", selected.SectionTemplateText);
            return true;
        }

        /// <summary>
        /// Distinct sets of the jobs' default templates and catalogs over all projects, with how many
        /// jobs use each.
        /// </summary>
        internal static List<TemplateSelectorItem> ReadTemplateSets(IEnumerable<IValvariaProject> projects, Logger logger)
        {
            var sets = new Dictionary<string, TemplateSelectorItem>();
            string columns = string.Join(", ", Columns);
            foreach (var project in projects)
            {
                // Each project's connection, command and reader are disposed at the end of its
                // loop pass, before the next project is read.
                using var connection = project.UserDatabase.CreateConnection();
                connection.Open();
                using var command = connection.CreateCommand();
                command.CommandText = $"SELECT {columns}, COUNT(*) FROM JOB GROUP BY {columns}";
                using var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // NULL columns become Guid.Empty. Text that is not a GUID makes Guid.Parse
                    // throw, and nothing here catches it.
                    var ids = Enumerable.Range(0, Columns.Length).Select(i => reader.IsDBNull(i) ? Guid.Empty : Guid.Parse(reader.GetValue(i).ToString())).ToArray();
                    // The key is the six GUIDs joined by a vertical bar, so the same combination
                    // from several projects lands in one item.
                    string key = string.Join("|", ids);
                    int count = Convert.ToInt32(reader.GetValue(Columns.Length));
                    if (!sets.TryGetValue(key, out var item))
                    {
                        sets[key] = item = new TemplateSelectorItem
                        {
                            SectionTemplateId = ids[0], SectionCatalogId = ids[1],
                            LateralTemplateId = ids[2], LateralCatalogId = ids[3],
                            NodeTemplateId = ids[4], NodeCatalogId = ids[5],
                            SectionTemplateText = ids[0].ToString(), SectionCatalogText = ids[1].ToString(),
                            LateralTemplateText = ids[2].ToString(), LateralCatalogText = ids[3].ToString(),
                            NodeTemplateText = ids[4].ToString(), NodeCatalogText = ids[5].ToString()
                        };
                    }
                    // Counts add up across projects: a set used by 3 jobs in one project and 2 in
                    // another gets 5 added.
                    item.Count += count;
                }
            }
            // A set is kept when any of its three template ids is set, so a set that has only
            // catalogs is dropped.
            return sets.Values.Where(s => s.SectionTemplateId != Guid.Empty || s.NodeTemplateId != Guid.Empty || s.LateralTemplateId != Guid.Empty).ToList();
        }
    }
}
