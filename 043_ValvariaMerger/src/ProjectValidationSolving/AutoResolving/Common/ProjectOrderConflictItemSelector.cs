/*
 * Finds the index of the conflict item that belongs to the first relevant project in configuration
 * order, or to the last one when Descending is requested. Projects are numbered by their position
 * in GetAllProjects, and relevant projects are mapped onto that numbering by user database
 * address. The chosen project's short name is then compared case-insensitively with each item's
 * project name. The result is null when no relevant project or no item matches.
 */
using System.Collections.Generic;
using System.Linq;

using Worker.MergerWorker.ValidationSolving.AutoResolving;

using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Common;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;
using Valvaria.Merger.ProjectValidationSolving.Common;
using Valvaria.Merger.ProjectValidationSolving.Models;
using Valvaria.Project;

namespace Valvaria.Merger.ProjectValidationSolving.AutoResolving.Common
{
    /// <inheritdoc cref="IProjectOrderConflictItemSelector"/>
    internal class ProjectOrderConflictItemSelector : IProjectOrderConflictItemSelector
    {
        /// <inheritdoc cref="IProjectOrderConflictItemSelector.GetItemIndex(ResolvingContext, List{ConflictItem}, OrderingType?)"/>
        public int? GetItemIndex(
            ResolvingContext context,
            List<ConflictItem> items,
            OrderingType? orderingType = OrderingType.Ascending)
        {
            // The position in the configuration's project list is the order the selection below
            // works on.
            var allProjects = context.SolvingContext.Configuration.GetAllProjects().Select((p, i) => new
            {
                Index = i,
                Project = p
            });

            // Relevant projects whose address is not in the configuration are dropped, and a null
            // RelevantProjects gives null, which the next check handles.
            var relevantProjectIndices = context.RelevantProjects?
                .Select(rp => allProjects.FirstOrDefault(p => p.Project.UserDatabase.Address.Equals(rp.UserDatabase.Address)))
                .Where(p => p != null).ToArray();

            if (relevantProjectIndices == null || relevantProjectIndices.Length == 0)
            {
                context.Logger?.Warn("ProjectOrderConflictItemSelector: No relevant projects found in the configuration.");
                return null;
            }

            // With relevant projects at positions 1 and 3, Ascending or a null ordering picks 1,
            // and Descending picks 3.
            int selectedTargetIndex = orderingType == OrderingType.Descending
                ? relevantProjectIndices.Max(p => p.Index)
                : relevantProjectIndices.Min(p => p.Index);

            var selectedProject = allProjects.FirstOrDefault(p => p.Index == selectedTargetIndex)?.Project;
            if (selectedProject == null)
            {
                context.Logger?.Warn("ProjectOrderConflictItemSelector: Selected project not found in the configuration.");
                return null;
            }

            var projectName = selectedProject.UserDatabase.Address.ShortName;

            // An item or project with an empty name never matches, and when several items share
            // the name, the first one wins.
            var item = items.FirstOrDefault(i =>
                !string.IsNullOrEmpty(i.GetProjectName())
                && !string.IsNullOrEmpty(projectName)
                && i.GetProjectName().Equals(projectName, StringComparison.OrdinalIgnoreCase));

            // The index refers to the caller's list.
            return item == null ? null : items.IndexOf(item);
        }
    }
}
