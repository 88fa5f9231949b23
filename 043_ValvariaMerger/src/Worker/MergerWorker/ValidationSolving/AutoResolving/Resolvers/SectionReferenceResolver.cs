/*
 * Marks a SECTION conflict as AddOnlyKey when it is already classified as a section reference, or
 * when its items' end nodes differ. It acts only if no earlier resolver has set a resolution type;
 * otherwise it leaves the context untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger;
using ProjectMergeConflict = Valvaria.Merger.ProjectMergeConflict;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Model;
using Valvaria.Merger.ProjectValidationSolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.AutoResolving.Interfaces;
using Valvaria.Merger.ProjectValidationSolving.Models;

namespace Worker.MergerWorker.ValidationSolving.AutoResolving.Resolvers
{
    /// <summary>
    /// SectionReferenceResolver is a resolver for section reference failures.
    /// </summary>
    internal class SectionReferenceResolver : IAutoResolver
    {
        private readonly ISectionReferenceDataProvider _sectionReferenceDataProvider;

        public SectionReferenceResolver(ISectionReferenceDataProvider sectionReferenceDataProvider)
        {
            _sectionReferenceDataProvider = sectionReferenceDataProvider;
        }

        /// <summary>
        /// Attempts to resolve a section reference data conflict by determine whether the given validation conflict can be resolved.
        /// </summary>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public async Task ExecuteAsync(ResolvingContext context, CancellationToken cancellationToken)
        {
            // Any type already set, including Unknown with IsResolved false, makes this resolver
            // return without changes.
            if(context.ResolutionType.HasValue)
                return;

            if(context.TableName != "SECTION")
                return;

            var conflictLookup = context.ValidationConflict?.Conflict?.ConflictItems;

            if (conflictLookup == null || conflictLookup.Count < 2)
            {
                context.Logger?.Warn("ConflictItems must contain at least two items to resolve the conflict.");
                return; 
            }

            // When the conflict was already classified as a section reference, no data is fetched
            // from the provider.
            if(!context.ResolutionType.HasValue && context.ValidationConflict.ConflictSolvingTypes.Contains(SolvingType.SectionReference))
            {
                context.ResolutionType = ProjectMergeConflict.ResolutionType.AddOnlyKey;
                context.IsResolved = true;
                  return;
            }

            IEnumerable<SectionReferenceData> sectionReferenceDatas = await _sectionReferenceDataProvider.GetSectionReferenceDataAsync(conflictLookup,context.RelevantProjects, cancellationToken);
            
            // Collects the distinct node references across all returned rows. Two sections from
            // node A to node B agree, while A→B and A→C give two to-node references and count as
            // different.
            var toNodeRefs = sectionReferenceDatas.Select(d => d.ToNodeRef).Distinct().ToList();
            var fromNodeRefs = sectionReferenceDatas.Select(d => d.FromNodeRef).Distinct().ToList();

            // If all rows share both references, or no rows come back, the conflict stays
            // unresolved for the next resolver.
            if (toNodeRefs.Count > 1 || fromNodeRefs.Count > 1)
            {
                context.ResolutionType = ProjectMergeConflict.ResolutionType.AddOnlyKey;
                context.IsResolved = true;
            }
        }
    }
}
