using System;
using System.Globalization;

namespace TORLATIX.Core
{
    /// <summary>Conversions of data-row values (DBNull, numbers, invariant or current-culture texts).</summary>
    public static class ObjectConversions
    {
        /// <summary>The value as a whole number; 0 for null, DBNull or a text that is none.</summary>
        public static long ToLong(this object value)
        {
            if (value == null || value == DBNull.Value)
                return 0;
            if (value is string text)
                return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long parsed) ? parsed : 0;
            return Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The value rounded to <paramref name="decimals"/> places; <paramref name="defaultValue"/> when it is no number.</summary>
        public static decimal ToDecimal(this object value, int decimals, decimal defaultValue)
        {
            if (value == null || value == DBNull.Value)
                return defaultValue;
            decimal result;
            if (value is string text)
            {
                if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out result)
                    && !decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out result))
                    return defaultValue;
            }
            else
            {
                try { result = Convert.ToDecimal(value, CultureInfo.InvariantCulture); }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { return defaultValue; }
            }
            return Math.Round(result, decimals);
        }
    }
}
