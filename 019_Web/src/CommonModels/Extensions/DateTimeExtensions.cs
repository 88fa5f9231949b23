using System;
using System.Globalization;

namespace Web.CommonModels.Extensions
{
    public static class DateTimeExtensions
    {
	    /// <summary>
	    /// Uses 24-hour time with the invariant culture. The 'Z' is only a format letter and does
	    /// not convert to UTC, so it also appears on local times.
	    /// </summary>
	    public static string ToApiDateFormat( this DateTime dt )
	    {
		    return dt.ToString( "yyyy-MM-dd'T'HH:mm:ssZ", CultureInfo.InvariantCulture );
	    }

        /// <summary>
        /// Converts a .NET date format to Moment.js, for example "dddd d.M.yyyy" becomes "dddd
        /// D.M.YYYY". All "d" first become "D", and then runs of four or three are set back to
        /// weekday tokens. This order must be kept.
        /// </summary>
        public static string ConvertDateFormatForMomentJs(this string currentFormat)
        {
            currentFormat = currentFormat.Replace("d", "D");//day of the month
            currentFormat = currentFormat.Replace("DDDD", "dddd");//full day of the week
            currentFormat = currentFormat.Replace("DDD", "ddd");//abbreviated day of the week
            currentFormat = currentFormat.Replace("y", "Y");//year

            return currentFormat;
        }
        /// <summary>
        /// Parses with the current culture and uses the 24-hour "HH", so afternoon times differ
        /// from morning ones. Example: 2020-01-02 03:04:05.0000000 gives
        /// 20200102030405.0000000 / 10^7.
        /// </summary>
        public static decimal ConvertToSysData( this DateTime timeStamp )
        {
            //10 000 000 ticks in 1 second 
            return decimal.Parse( timeStamp.ToString( "yyyyMMddHHmmssfffffff" ) ) / 10000000M;
        }

        /// <summary>
        /// The date and time formats are joined with a space. The default time format is 12-hour
        /// with AM/PM, and the result uses the current culture.
        /// </summary>
        public static string ToUserDateTimeString(this DateTime date, string dateFormat, string timeFormat = "hh:mm:ss tt")
        {
            dateFormat = dateFormat.Replace("/", "'/'");//dd/mm/yyyy to dd'/'mm'/'yyyy so "/" is not interpreted as culture specific character ("/" is interpreted for english-us culture)
            dateFormat += " " + timeFormat;
            return date.ToString(dateFormat);
        }

        /// <summary>
        /// Convert date to string in the following format: 31 October 2020 (in English UK format) for emails sending
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static string ToEmailDateString(this DateTime date) 
        {
            // Uses the current culture, so the month name only comes out in English when the
            // thread culture is English.
            return date.ToString("d MMMM yyyy");
        }
    }
}
