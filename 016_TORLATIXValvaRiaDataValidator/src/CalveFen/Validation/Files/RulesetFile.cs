/*
 * Reads a rule XML file into Rule objects for geometry validation, keeping only rules under the
 * two geometry scopes. Load walks each rules element, then each rule's fail and check children.
 * Text picks localized texts, trying the full culture suffix before the bare language. Number
 * parses numbers independently of culture and returns null for a value it cannot parse.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using CalveFen.Validation.Ruleset;

namespace CalveFen.Validation.Files
{
    /// <summary>
    /// Reads the geometry rules of a rule file: every rules element with scope
    /// "PipelineGeometry" or "MeasurementGeometry" and its rule elements, e.g.
    /// &lt;rule id="9001" description="…"&gt;&lt;check field="Length3D" compare="&gt;=" valuefield="OBJ_Length"/&gt;&lt;fail level="error"&gt;…&lt;/fail&gt;&lt;/rule&gt;.
    /// Texts take their translation ("description.de_CH", "description.de", "text.de" on fail)
    /// where the file has one.
    /// </summary>
    public static class RulesetFile
    {
        public const string PipelineGeometryScope = "PipelineGeometry";
        public const string MeasurementGeometryScope = "MeasurementGeometry";

        public static List<Rule> Load(string path, string languageAndCountry)
        {
            // "de_CH" gives "de". "de", "_CH" or null give null, so only the full suffix is tried.
            string language = languageAndCountry != null && languageAndCountry.IndexOf('_') > 0
                ? languageAndCountry.Substring(0, languageAndCountry.IndexOf('_'))
                : null;

            XmlDocument doc = new XmlDocument();
            doc.Load(path);

            var rules = new List<Rule>();
            // Only direct children of the root element named rules are read.
            foreach (XmlElement rulesElement in doc.DocumentElement.SelectNodes("rules").Cast<XmlElement>())
            {
                string scope = rulesElement.GetAttribute("scope");
                if (!string.Equals(scope, PipelineGeometryScope, System.StringComparison.OrdinalIgnoreCase)
                    && !string.Equals(scope, MeasurementGeometryScope, System.StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                foreach (XmlElement ruleElement in rulesElement.SelectNodes("rule").Cast<XmlElement>())
                {
                    // A missing or non-numeric id makes XmlConvert.ToInt32 throw, which ends the
                    // whole load. The scope is stored with the constant's spelling, so
                    // "pipelinegeometry" in the file still matches the service's case-sensitive
                    // filter. Without a fail element the rule stays an error and its FailureText
                    // stays null.
                    var rule = new Rule
                    {
                        Id = XmlConvert.ToInt32(ruleElement.GetAttribute("id")),
                        Description = Text(ruleElement, "description", languageAndCountry, language),
                        Scope = string.Equals(scope, PipelineGeometryScope, System.StringComparison.OrdinalIgnoreCase) ? PipelineGeometryScope : MeasurementGeometryScope,
                        IsFailureError = true,
                    };

                    if (ruleElement.SelectSingleNode("fail") is XmlElement fail)
                    {
                        // The inner text is used only when there is neither a translated nor a
                        // plain text attribute.
                        rule.FailureText = Text(fail, "text", languageAndCountry, language) ?? fail.InnerText;
                        // "Error" or " error " give true. Any other level, or no level at all,
                        // makes the failure a warning.
                        rule.IsFailureError = fail.GetAttribute("level").Trim().ToUpperInvariant() == "ERROR";
                    }

                    foreach (XmlElement checkElement in ruleElement.SelectNodes("check").Cast<XmlElement>())
                    {
                        // An absent value stays null, so value="" can still be told apart from it.
                        // An absent valuefield reads as an empty string. from and to stay null
                        // unless they are numeric, and tolerance defaults to 0.
                        rule.Checks.Add(new RuleCheck
                        {
                            Field = checkElement.GetAttribute("field"),
                            Compare = checkElement.GetAttribute("compare").Trim().ToUpperInvariant(),
                            Value = checkElement.HasAttribute("value") ? checkElement.GetAttribute("value") : null,
                            ValueField = checkElement.GetAttribute("valuefield"),
                            From = Number(checkElement.GetAttribute("from")),
                            To = Number(checkElement.GetAttribute("to")),
                            Tolerance = Number(checkElement.GetAttribute("tolerance")) ?? 0m,
                        });
                    }

                    // Checks on "Length3D", "length3d" and "X" give "Length3D,X": duplicates are
                    // dropped ignoring case, and the first spelling is kept.
                    rule.ValidatePropertyName = string.Join(",", rule.Checks.Select(c => c.Field).Distinct(System.StringComparer.OrdinalIgnoreCase));
                    rules.Add(rule);
                }
            }
            return rules;
        }

        private static string Text(XmlElement ele, string name, string languageAndCountry, string language)
        {
            // With "de_CH", description.de_CH wins over description.de. A null or empty suffix is
            // skipped.
            foreach (string suffix in new[] { languageAndCountry, language })
            {
                if (!string.IsNullOrEmpty(suffix) && ele.HasAttribute(name + "." + suffix))
                {
                    return ele.GetAttribute(name + "." + suffix);
                }
            }
            // Returns null, not an empty string, when even the plain attribute is missing.
            return ele.HasAttribute(name) ? ele.GetAttribute(name) : null;
        }

        private static decimal? Number(string text)
        {
            // Float with the invariant culture accepts "1.5" and "1e3" (1000). "1,5" and an empty
            // string give null.
            return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal value) ? value : (decimal?)null;
        }
    }
}
