/*
 * Decides whether one check of a geometry rule holds for a geometry's property values. Evaluate
 * reads the field through the caller's lookup and settles EMPTY and NOTEMPTY first; every other
 * check fails on an empty value. Values are then compared as decimals, or as case-insensitive text
 * when either side is not a number. ToNumber turns text (invariant culture, "." separator) and
 * convertible values into decimals; bools, dates and failed conversions give no number.
 */
using System;
using System.Globalization;

namespace CalveFen.Validation.Ruleset
{
    /// <summary>
    /// One check of a geometry rule: a property compared (EMPTY, NOTEMPTY, RANGE, EQUALS, NOT,
    /// &gt;, &gt;=, &lt;, &lt;=) with a value, with another property (valuefield) or with a range
    /// (from, to). EQUALS and NOT allow a numeric tolerance. Numbers use "." as separator.
    /// </summary>
    public class RuleCheck
    {
        public string Field { get; set; }

        public string Compare { get; set; }

        public string Value { get; set; }

        public string ValueField { get; set; }

        public decimal? From { get; set; }

        public decimal? To { get; set; }

        public decimal Tolerance { get; set; }

        /// <summary>
        /// True when the check holds; getProperty gives a property's value, null when missing.
        /// A missing value only passes EMPTY.
        /// </summary>
        public bool Evaluate(Func<string, object> getProperty)
        {
            object value = getProperty(Field);
            // A value whose invariant text is empty counts as empty, just like null, so "" passes
            // EMPTY.
            bool isEmpty = value == null || Convert.ToString(value, CultureInfo.InvariantCulture) == string.Empty;

            switch (Compare)
            {
                case "EMPTY":
                    return isEmpty;
                case "NOTEMPTY":
                    return !isEmpty;
            }

            if (isEmpty)
            {
                return false;
            }

            decimal? number = ToNumber(value);
            if (Compare == "RANGE")
            {
                // RANGE needs a numeric value, and a missing bound leaves that side open. For
                // example, From 2 with no To passes 5 but fails 1.
                return number.HasValue && (!From.HasValue || number >= From) && (!To.HasValue || number <= To);
            }

            // A set ValueField wins over Value, and its property is read through the same lookup.
            object reference = string.IsNullOrEmpty(ValueField) ? Value : getProperty(ValueField);
            decimal? referenceNumber = ToNumber(reference);
            if (!number.HasValue || !referenceNumber.HasValue)
            {
                bool equal = string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), Convert.ToString(reference, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
                // On text, only EQUALS and NOT can pass, so an ordering check such as "b" > "a"
                // fails.
                return Compare == "EQUALS" ? equal : Compare == "NOT" && !equal;
            }

            decimal difference = number.Value - referenceNumber.Value;
            switch (Compare)
            {
                case "EQUALS":
                    // The tolerance is inclusive: 10.05 against 10 with tolerance 0.05 is equal,
                    // so NOT fails for the same values.
                    return Math.Abs(difference) <= Tolerance;
                case "NOT":
                    return Math.Abs(difference) > Tolerance;
                case ">":
                    return difference > 0;
                case ">=":
                    return difference >= 0;
                case "<":
                    return difference < 0;
                case "<=":
                    return difference <= 0;
                // An unknown Compare value always fails the check.
                default:
                    return false;
            }
        }

        private static decimal? ToNumber(object value)
        {
            switch (value)
            {
                case null:
                    return null;
                case string text:
                    return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal parsed) ? parsed : (decimal?)null;
                // bool and DateTime are IConvertible but give no number here. A value that cannot
                // convert or overflows decimal lands in the catch and gives null.
                case IConvertible convertible when !(value is bool) && !(value is DateTime):
                    try
                    {
                        return convertible.ToDecimal(CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                default:
                    return null;
            }
        }
    }
}
