using Valvaria.Merger;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Project;
using Valvaria.Project.Tables.Constants.Common;


namespace Worker.MergerWorker.ValidationSolving.AutoResolving.Provider
{
    internal class SectionReferenceDataProvider : ISectionReferenceDataProvider
    {
        /// <summary>
        /// Gets all section reference data for a specific set of projects.
        /// </summary>
        /// <param name="items">conflict items to fetch section reference data for.</param>
        /// <returns>an awaitable task that returns the queried data.</returns>
        public async Task<IEnumerable<SectionReferenceData>> GetSectionReferenceDataAsync(IEnumerable<ConflictItem> items, IEnumerable<IValvariaProject> projects, CancellationToken cancellationToken)
        {
            // Items are grouped by project name so each project is queried once over its own
            // connection, and the per-project queries run concurrently before their rows are
            // flattened into one list.
            return (await Task.WhenAll(items.GroupBy(i => i.GetProjectName())
                .Select(g => GetProjectSectionReferenceDataAsync(g.Select(p => p), projects, g.Key, cancellationToken))))
                .SelectMany(d => d).ToList();
        }

        /// <summary>
        /// Builds a DatabaseCommand for fetching section reference data.
        /// </summary>
        /// <param name="items">conflict items to fetch section reference data for.</param>
        /// <returns>a <see cref="CommandWrapper"/>.</returns>
        private CommandWrapper GetSectionReferenceDataCommand(IEnumerable<ConflictItem> items)
        {
            // Each section key becomes its own numbered parameter, so two items give @p0 and @p1,
            // and the IN list is built from those names rather than from the values.
            var parameters = items.Select(i => i.GetPropertyByNameValue<Guid>(Column.OBJ_PK)).ToList()
                .Select((id, index) => new KeyValuePair<string, object>($"@p{index}", id))
                .ToDictionary(pair => pair.Key, pair => pair.Value);

            var paramList = string.Join(", ", parameters.Keys);

            // Aliases match the SectionReferenceData property names so the query result maps onto
            // that type by name.
            var sql = $"SELECT {Column.OBJ_PK} as {nameof(SectionReferenceData.Id)}, {Column.OBJ_FromNode_REF} as {nameof(SectionReferenceData.FromNodeRef)}, {Column.OBJ_ToNode_REF} as {nameof(SectionReferenceData.ToNodeRef)} " +
                $"FROM {Table.SECTION} WHERE {Column.OBJ_PK} IN ({paramList})";

            return new CommandWrapper(sql, parameters);
        }

        /// <summary>
        /// Loads section reference data for all conflict items belonging to one project.
        /// </summary>
        /// <param name="items">all conflict items to load section reference data for, belonging to the same project.</param>
        /// <param name="projects">Projects in which to search for section reference data.</param>
        /// <param name="projectName">name of the project to which the conflict items belong.</param>
        /// <returns>an awaitable task that returns the data as a <see cref="SectionReferenceData"/> list.</returns>
        private async Task<IEnumerable<SectionReferenceData>> GetProjectSectionReferenceDataAsync(IEnumerable<ConflictItem> items, IEnumerable<IValvariaProject> projects, string projectName, CancellationToken cancellationToken)
        {
            var query = GetSectionReferenceDataCommand(items);

            // Project names are matched without regard to case, and the first match is used when
            // several projects share a short name.
            var project = projects.FirstOrDefault(p => p.UserDatabase.Address.ShortName.Equals(projectName, StringComparison.OrdinalIgnoreCase));

            using var connection = project.UserDatabase.CreateConnection();

            return await project.UserDatabase.QueryAsync<SectionReferenceData>(connection, query.Sql, query.Parameters, cancellationToken);
        }
    }
}
