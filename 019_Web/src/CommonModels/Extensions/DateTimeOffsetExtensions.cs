using System;

namespace Web.CommonModels.Extensions
{
    public static class DateTimeOffsetExtensions
    {
        /// <summary>
        /// Converts to UTC first, then formats like ToUserDateTimeString, with "/" quoted so it is
        /// always a literal slash.
        /// </summary>
        public static string ToUtcDateTimeString(this DateTimeOffset dt, string dateFormat, string timeFormat = "hh:mm:ss tt")
        {
            dateFormat = dateFormat.Replace("/", "'/'");//dd/mm/yyyy to dd'/'mm'/'yyyy so "/" is not interpreted as culture specific character ("/" is interpreted for english-us culture)
            dateFormat += " " + timeFormat;
            return dt.ToUniversalTime().ToString(dateFormat);
        }
    }
}
