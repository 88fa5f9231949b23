/*
 * Decides which length unit a template uses for a given view column and turns a unit into a
 * numeric precision factor. The node-part and node-entry helpers both go through GetUnit, which
 * reads the column's explicit unit from the template and otherwise falls back to the template's
 * system of units via GetProjectUnit.
 */
using TORLATIX.ValvaRia.Template;
using System;
using System.Linq;

namespace Valvaria.Merger.Helpers
{
    public class UnitsHelper
    {
        /// <summary>
        /// format to one decimal cm
        ///
        /// prevent default inch conversion when nop size unit is unkown
        /// </summary>
        public static TemplateUnits GetNodePartPrecision(Guid? templateId)
        {
            return GetUnit("detail_n_part", "NOP_Size1", templateId);
        }

        /// <summary>
        /// prevent default inch conversion when drop unit is unkown
        /// </summary>
        public static TemplateUnits GetNodeEntryPrecision(Guid? templateId)
        {
            return GetUnit("detail_n_entry", "NOE_Drop", templateId); 
        }

        public static TemplateUnits GetProjectUnit(WCTemplate template)
        {
            // Only the first supported identifier's system of units is consulted: Imperial yields
            // FEET, any other value METERS.
            var isImperial = template.SupportedIdentifiers.Select(x => x.SystemOfUnits).FirstOrDefault() == TemplateSystemOfUnits.Imperial;
            return isImperial ? TemplateUnits.FEET : TemplateUnits.METERS;
        }

        public static decimal ToPrecision(TemplateUnits units)
        {
            // UNDEFINED and DEFAULT share the METERS factor; an enum value not listed here throws
            // NotImplementedException.
            return units switch
            {
                TemplateUnits.UNDEFINED or TemplateUnits.DEFAULT or TemplateUnits.METERS => 0.1M,
                TemplateUnits.MILLI_METERS => 100,
                TemplateUnits.CENTI_METERS => 10,
                TemplateUnits.DECI_METERS => 1,
                TemplateUnits.KILO_METERS => 0.0001M,
                TemplateUnits.INCH => 4,
                TemplateUnits.FEET => 0.3333333333333333333333333333M,
                TemplateUnits.YARD => 0.11M,
                TemplateUnits.MILE => 0.000062M,
                _ => throw new NotImplementedException($"{nameof(TemplateUnits)}: {units}")
            };
        }

        private static TemplateUnits GetUnit(string view, string column, Guid? templateId)
        {
            // A missing template id or an unknown template gives METERS directly, skipping the
            // imperial check.
            if (templateId is null)
            {
                return TemplateUnits.METERS; 
            }
            var template = TemplateCatalogProvider.GetWCTemplate(templateId.Value, null);
            if (template is null)
            {
                return TemplateUnits.METERS; 
            }

            //Get Column Unit
            TemplateUnits? columnUnit = template.Views.SelectMany(v => v.Columns.Select(c => new { viewName = v.Name, columnName = c.BoundProperty.PropertyName, unit = c.Unit })).FirstOrDefault(x => x.viewName.Equals(view) && x.columnName.Equals(column) && x.unit != TemplateUnits.UNDEFINED && x.unit != TemplateUnits.DEFAULT)?.unit;
            // The unit comes from the first column whose view name and bound property name match
            // exactly and whose unit is explicit; for example an unset NOE_Drop unit in an
            // imperial template yields FEET.
            if(!columnUnit.HasValue)
            {
                return GetProjectUnit(template); 
            }
            return columnUnit.GetValueOrDefault(); 
        }
    }
}
