using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Template.CrossStandards
{
    /// <summary>
    /// The default templates and catalogs of a job, one pair each for sections, laterals and nodes.
    /// </summary>
    public class CatalogTemplateInfo
    {
        public Guid? SectionTemplateId { get; set; }
        public Guid? SectionCatalogId { get; set; }
        public Guid? LateralTemplateId { get; set; }
        public Guid? LateralCatalogId { get; set; }
        public Guid? NodeTemplateId { get; set; }
        public Guid? NodeCatalogId { get; set; }

        /// <summary>
        /// The ids that are set, templates and catalogs alike.
        /// </summary>
        internal IEnumerable<Guid> GetIds()
        {
            foreach (var id in new[] { SectionTemplateId, SectionCatalogId, LateralTemplateId, LateralCatalogId, NodeTemplateId, NodeCatalogId })
            {
                if (id.HasValue && id.Value != Guid.Empty)
                {
                    yield return id.Value;
                }
            }
        }
    }
}
