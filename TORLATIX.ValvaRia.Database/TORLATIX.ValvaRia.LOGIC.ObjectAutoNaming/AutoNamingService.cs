using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming
{
    /// <summary>
    /// Names sections after the project's section pattern, for example "{FromNode}-{ToNode}":
    /// each {Token} is replaced by its part of the section. A pattern whose part is empty gives no
    /// name, so the section keeps the one it has.
    /// </summary>
    public partial class AutoNamingService
    {
        public const string FromNodeToken = "FromNode";
        public const string ToNodeToken = "ToNode";
        public const string StartNodeToken = "StartNode";
        public const string EndNodeToken = "EndNode";
        public const string GroupToken = "Group";
        public const string GroupNoToken = "GroupNo";
        public const string NumberToken = "Number";
        public const string SuffixToken = "Suffix";
        public const string YearToken = "Year";
        public const string ContNumberToken = "ContNumber";

        private static readonly Regex TokenPattern = new Regex(@"\{(\w+)\}");

        public AutoNamingResult GetName(SectionAutoNamingParameters parameters)
        {
            string pattern = ProjectInstance.GetAutonamingFormat().SectionPattern;
            var values = new Dictionary<string, string>
            {
                { FromNodeToken, parameters.FromNodeKey },
                { ToNodeToken, parameters.ToNodeKey },
                { StartNodeToken, parameters.StartNodeKey },
                { EndNodeToken, parameters.EndNodeKey },
                { GroupToken, parameters.SectionObjGroup },
                { NumberToken, parameters.SectionAssetNumber },
                { SuffixToken, parameters.SectionPlrSuffix },
                { YearToken, parameters.OldestInspectionDate > DateTime.MinValue ? parameters.OldestInspectionDate.Year.ToString() : null },
            };

            var result = new AutoNamingResult { NewKey = Fill(pattern, values) };
            // A section without an asset number takes its nodes' asset numbers, as its key takes their keys.
            if (string.IsNullOrEmpty(parameters.SectionAssetNumber)
                && !string.IsNullOrEmpty(parameters.FromNodeAssetNumber) && !string.IsNullOrEmpty(parameters.ToNodeAssetNumber))
            {
                result.NewAssetNumber = parameters.FromNodeAssetNumber + "-" + parameters.ToNodeAssetNumber;
            }
            return result;
        }

        /// <summary>The pattern with each {Token} replaced by its value; null when the pattern is empty or a token has no value.</summary>
        public static string Fill(string pattern, IDictionary<string, string> values)
        {
            if (string.IsNullOrEmpty(pattern))
            {
                return null;
            }

            bool complete = true;
            string name = TokenPattern.Replace(pattern, match =>
            {
                if (values.TryGetValue(match.Groups[1].Value, out string value) && !string.IsNullOrEmpty(value))
                {
                    return value;
                }
                complete = false;
                return match.Value;
            });
            return complete ? name : null;
        }
    }
}
