/*
 * Classifies how a source job's template and catalog ids relate to a target's. Identical id sets
 * are checked first, then a standard shared by both, then a configured source-to-target pair.
 * GetStandards maps an id set to the names of the standards that list every id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Template.CrossStandards.Service
{
    /// <summary>
    /// Relates template and catalog sets through the configured standards: a set belongs to every
    /// standard that lists all of its ids.
    /// </summary>
    public class CrossStandardsService : ICrossStandardsService
    {
        private readonly CrossStandardsConfiguration _configuration;

        public CrossStandardsService(CrossStandardsConfiguration configuration)
        {
            _configuration = configuration;
        }

        public StandardRelation GetCrossStandardRelation(CatalogTemplateInfo target, CatalogTemplateInfo source)
        {
            var targetIds = target.GetIds().ToList();
            var sourceIds = source.GetIds().ToList();
            // The order of ids does not matter. Two jobs with no ids at all count as SAME, since
            // both counts are 0 and nothing is missing.
            if (targetIds.Count == sourceIds.Count && !targetIds.Except(sourceIds).Any())
            {
                return StandardRelation.SAME;
            }

            var targetStandards = GetStandards(targetIds);
            var sourceStandards = GetStandards(sourceIds);
            if (targetStandards.Intersect(sourceStandards).Any())
            {
                return StandardRelation.SAME_STANDARD;
            }

            // Each side may belong to several standards; one configured pair from any source
            // standard to any target standard is enough.
            return _configuration.CrossStandards.Any(c => sourceStandards.Contains(c.Source) && targetStandards.Contains(c.Target))
                ? StandardRelation.CROSS_STANDARD
                : StandardRelation.NONE;
        }

        /// <summary>
        /// An empty id list matches no standard, so a job without ids can only be SAME or NONE.
        /// </summary>
        private HashSet<string> GetStandards(List<Guid> ids) =>
            new HashSet<string>(_configuration.Standards
                .Where(s => ids.Count > 0 && ids.All(id => s.Templates.Contains(id) || s.Catalogs.Contains(id)))
                .Select(s => s.Name));
    }
}
