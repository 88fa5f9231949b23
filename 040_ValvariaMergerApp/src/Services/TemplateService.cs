using System;
using TORLATIX.ValvaRia.Template;
using Valvaria.Merger.Helpers;

namespace Valvaria.Merger.App.Services
{
    /// <summary>
    /// Name and units of a project's template, for the project preview.
    /// </summary>
    internal class TemplateService
    {
        public const string NoValue = "-";

        public class TemplateDetails
        {
            public string Name { get; set; }

            /// <summary>
            /// "NOE_Drop unit/NOP_Size1 unit/project unit".
            /// </summary>
            public string Units { get; set; }
        }

        /// <summary>
        /// Without a template id, or for a template the catalog does not know, both values are "-".
        /// </summary>
        public TemplateDetails GetTemplateDetails(Guid? templateId)
        {
            var template = templateId.HasValue ? TemplateCatalogProvider.GetWCTemplate(templateId.Value, null) : null;
            if (template == null)
                return new TemplateDetails { Name = NoValue, Units = NoValue };

            return new TemplateDetails
            {
                Name = template.Key,
                Units = $"{UnitsHelper.GetNodeEntryPrecision(templateId)}/{UnitsHelper.GetNodePartPrecision(templateId)}/{UnitsHelper.GetProjectUnit(template)}"
            };
        }
    }
}
