using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming
{
    /// <summary>Renaming of sections by rules that look at the other sections of the project.</summary>
    public static class RegenerateAutonamingKeys
    {
        public const int MaxKeyLength = 64;

        /// <summary>
        /// The running-number rule: where the section pattern holds {ContNumber}, a section gets the
        /// next number after the highest one the project's other sections carry in that place; a
        /// section whose key already follows the pattern keeps it. False when the pattern has no
        /// running number (the normal naming applies) or another part of it is empty.
        /// </summary>
        public static bool RunForContNumber(RegenerateAutonamingContext context, AutoNamingService service, SECTION section, out string newKey)
        {
            newKey = null;
            string pattern = context.AutonamingFormat?.SectionPattern;
            string token = "{" + AutoNamingService.ContNumberToken + "}";
            if (string.IsNullOrEmpty(pattern) || !pattern.Contains(token))
            {
                return false;
            }

            var keyPattern = new Regex("^" + Regex.Escape(pattern).Replace(Regex.Escape(token), @"(?<n>\d+)").Replace(@"\{", "{").Replace(@"\}", "}")
                .Replace("{" + AutoNamingService.GroupToken + "}", Regex.Escape(section.OBJ_Group ?? string.Empty)) + "$");
            if (section.OBJ_Key != null && keyPattern.IsMatch(section.OBJ_Key))
            {
                newKey = section.OBJ_Key;
                return true;
            }

            List<string> keys = context.DbContext.SECTION.Where(s => s.OBJ_Deleted == null && s.OBJ_PK != section.OBJ_PK).Select(s => s.OBJ_Key).ToList();
            int next = keys.Where(k => k != null).Select(k => keyPattern.Match(k)).Where(m => m.Success)
                .Select(m => int.TryParse(m.Groups["n"].Value, out int n) ? n : 0).DefaultIfEmpty(0).Max() + 1;
            newKey = AutoNamingService.Fill(pattern, new Dictionary<string, string>
            {
                { AutoNamingService.ContNumberToken, next.ToString() },
                { AutoNamingService.GroupToken, section.OBJ_Group },
            });
            if (newKey != null && context.ShouldTruncateLongPaths && newKey.Length > MaxKeyLength)
            {
                newKey = newKey.Substring(0, MaxKeyLength);
            }
            return newKey != null;
        }
    }
}
