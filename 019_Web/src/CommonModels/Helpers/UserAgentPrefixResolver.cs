/*
 * Maps a client's User-Agent header to a short prefix by matching it against a fixed list of
 * case-sensitive leading strings.
 */
using System;

namespace Web.CommonModels.Helpers
{
    public static class UserAgentPrefixResolver
    {
        // Mapping key-value pairs
        static readonly (string InputPrefix, string OutputPrefix)[] _prefixMap =
        {
            ("VisionReportII", "WVR"),
            ("ValvaRiaVX",       "WVX"),
            ("ProTouch",      "PRT"),
            ("ValvaRiaProTouch", "PRT"),
            ("Postman",        "PST"),
            ("Sewerlink",      "SEL"),
            ("WebDownloader", "WED"),
            ("ValvaRiaMobile",   "WCM"),
        };

        public static string GetPrefix(string userAgent)
        {
            // Null or empty input returns null, the same result as a user agent that matches
            // nothing.
            if (string.IsNullOrEmpty(userAgent))
                return null;

            // Entries are tried in order and the first one that starts the user agent wins, so an
            // entry that is a prefix of a later entry would hide it.
            foreach (var (inputPrefix, outputPrefix) in _prefixMap)
            {
                if (userAgent.StartsWith(inputPrefix, StringComparison.Ordinal))
                {
                    return outputPrefix;
                }
            }

            return null;
        }
    }
}
