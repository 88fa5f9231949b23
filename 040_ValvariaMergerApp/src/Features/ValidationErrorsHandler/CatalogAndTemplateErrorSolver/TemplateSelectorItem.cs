/*
 * Describes one row of the template-selection list: the identifiers of a node, lateral and section
 * template and catalog, a display text for each of the six, and a use count. It is a plain mutable
 * carrier with no logic.
 */
using System;

namespace Valvaria.Merger.App.Features.ValidationErrorsHandler.CatalogAndTemplateErrorSolver
{
    internal class TemplateSelectorItem
    {
        public Guid NodeTemplateId { get; set; }
        public Guid NodeCatalogId { get; set; }
        public Guid LateralTemplateId { get; set; }
        public Guid LateralCatalogId { get; set; }
        public Guid SectionTemplateId { get; set; }
        public Guid SectionCatalogId { get; set; }
        public string NodeTemplateText { get; set; }
        public string NodeCatalogText { get; set; }
        public string LateralTemplateText { get; set; }
        public string LateralCatalogText { get; set; }
        public string SectionTemplateText { get; set; }
        public string SectionCatalogText { get; set; }
        public int Count { get; set; }


    }
}
