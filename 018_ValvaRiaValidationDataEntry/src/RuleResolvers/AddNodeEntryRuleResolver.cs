/*
 * Asks every registered add-node-entry rule whether a node entry may be added to an inspection,
 * and merges their messages into one result. The public method reads the country, language, base
 * type and custom type from the catalog and forwards them to the static overload, which walks the
 * rule list.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;
using ValvaRia.Validation.DataEntry.Interfaces;
using ValvaRia.Validation.DataEntry.BRAREZA;
using ValvaRia.Validation.DataEntry.BRAREZA.Rules;

namespace ValvaRia.Validation.DataEntry.RuleResolvers
{
    public class AddNodeEntryRuleResolver
    {
        /// <summary>
        /// Static, so every resolver instance shares the same rules; their messages are merged in
        /// list order.
        /// </summary>
        private static readonly List<IAddNodeEntryRule> _rules = new List<IAddNodeEntryRule>
        {
            // Add all rules that should respond to the IAddNodeEntryRule interface
            new BrarezaAddNodeEntryRule()
        };

        private readonly CatalogHelper _catalogHelper;

        public AddNodeEntryRuleResolver(CatalogHelper catalogHelper)
        {
            _catalogHelper = catalogHelper;
        }

        public ValidationResult IsAddNodeEntryAllowed(IObjectInspection inspection)
        {
            // With no inspection or no catalog, no rule runs and a result with no messages comes
            // back.
            if (inspection == null || _catalogHelper?.Catalog == null)
            {
                return new ValidationResult();
            }

            var catalogCountry = _catalogHelper.Catalog.Country;
            var catalogLanguage = _catalogHelper.Catalog.Language;
            var catalogBaseType = _catalogHelper.Catalog.BaseType;
            var catalogCustomType = _catalogHelper.Catalog.CustomType;

            return IsAddNodeEntryAllowed(inspection, catalogCountry, catalogLanguage, catalogBaseType, catalogCustomType);
        }

        /// <summary>
        /// Takes the catalog fields directly, so it can run without a CatalogHelper. Only each
        /// rule's Messages are copied into the combined result.
        /// </summary>
        internal static ValidationResult IsAddNodeEntryAllowed(IObjectInspection inspection,
            string catalogCountry, string catalogLanguage, string catalogBaseType, string catalogCustomType)
        {
            var allResults = new ValidationResult();

            foreach (var rule in _rules)
            {
                var ruleResult = rule.IsAddNodeEntryAllowed(inspection, catalogCountry, catalogLanguage, catalogBaseType, catalogCustomType);
                allResults.Messages.AddRange(ruleResult.Messages);
            }

            return allResults;
        }
    }
}
