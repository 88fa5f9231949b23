/*
 * Checks one column of a JSON record against its description and reports every finding to a
 * ValidationOutput. The constructors all chain into the first one, which merges the alternative
 * argument names into one set of limits. ValidateRecord calls Validate once per field. Validate
 * tests presence first, using the record's Has extension, which treats blank text as absent. For a
 * present value it checks the value by type, then the dependent fields; the custom rule runs in
 * either case.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace EvteVik
{
    /// <summary>
    /// One column of a record table: its names (English, Spanish, French), value type, presence
    /// rule and the optional limits on its value. The tables were written against several
    /// versions of this class, so the constructors accept each of their argument shapes.
    /// </summary>
    public class ValidationField
    {
        /// <summary>
        /// Positional shape (name, Spanish, French, type, rule, max length, min, max, regex,
        /// custom rule, dependencies, allowed codes, decimal places, recommended); the named
        /// variants maxLength, validValues and maxDecimalPlaces stand for the same limits.
        /// </summary>
        public ValidationField(string name, string spanishName, string frenchName, FieldType type, Required required,
            int? stringMaxLength = null, decimal? minValue = null, decimal? maxValue = null, string stringRegex = null,
            CustomValidation customValidation = null, string[] dependencies = null, IEnumerable<string> predefinedValues = null,
            int? decimalPlaces = null, bool recommended = false,
            int? maxLength = null, IEnumerable<string> validValues = null, int? maxDecimalPlaces = null)
        {
            Name = name;
            SpanishName = spanishName;
            FrenchName = frenchName;
            Type = type;
            Required = required;
            // When both length arguments are given, stringMaxLength wins over maxLength; the same
            // precedence holds for predefinedValues over validValues and decimalPlaces over
            // maxDecimalPlaces.
            MaxLength = stringMaxLength ?? maxLength;
            MinValue = minValue;
            MaxValue = maxValue;
            Regex = stringRegex;
            CustomValidation = customValidation;
            // Dependencies is never null, so Validate can enumerate it without a check.
            Dependencies = dependencies ?? new string[0];
            // A null list means any code is accepted; a given list is copied, so later changes to
            // the caller's sequence do not reach the field.
            PredefinedValues = (predefinedValues ?? validValues)?.ToList();
            DecimalPlaces = decimalPlaces ?? maxDecimalPlaces;
            Recommended = recommended;
        }

        /// <summary>
        /// The cast to int? makes the chained call pick the six-argument size shape rather than the
        /// named shape, whose extra parameters are all optional.
        /// </summary>
        public ValidationField(string dbName, string misName, string uiName, FieldType type, Required mode)
            : this(dbName, misName, uiName, type, mode, (int?)null)
        {
        }

        /// <summary>
        /// Shape with the maximum text length as the sixth argument.
        /// </summary>
        public ValidationField(string dbName, string misName, string uiName, FieldType type, Required mode, int? size)
            : this(dbName, misName, uiName, type, mode, size, null, null, null, null, null, null, null, false)
        {
        }

        /// <summary>
        /// Named shape with codes, regex, minimum, maximum and fractional digits.
        /// </summary>
        public ValidationField(string dbName, string misName, string uiName, FieldType type, Required mode,
            IEnumerable<string> values = null, string regex = null, decimal? minimum = null, decimal? maximum = null, int? fractionalDigits = null)
            : this(dbName, misName, uiName, type, mode, null, minimum, maximum, regex, null, null, values, fractionalDigits, false)
        {
        }

        public string Name { get; }
        public string SpanishName { get; }
        public string FrenchName { get; }
        public FieldType Type { get; }
        public Required Required { get; }
        public int? MaxLength { get; }
        public decimal? MinValue { get; }
        public decimal? MaxValue { get; }
        public string Regex { get; }
        public CustomValidation CustomValidation { get; }
        /// <summary>
        /// Fields that must be given as well whenever this one is given.
        /// </summary>
        public string[] Dependencies { get; }
        public List<string> PredefinedValues { get; }
        public int? DecimalPlaces { get; }
        /// <summary>
        /// An optional field that should be filled; leaving it empty gives a warning.
        /// </summary>
        public bool Recommended { get; }

        /// <summary>
        /// Always, Yes and Once make the field mandatory; Optional, No and AllowNull do not.
        /// </summary>
        public bool IsMandatory
        {
            get { return Required == Required.Always || Required == Required.Yes || Required == Required.Once; }
        }

        /// <summary>
        /// Checks every field of a table on one record.
        /// </summary>
        public static void ValidateRecord(IEnumerable<ValidationField> fields, JObject record, string entity, string id, ValidationOutput output)
        {
            foreach (var field in fields)
            {
                field.Validate(record, entity, id, output);
            }
        }

        /// <summary>
        /// Checks this field on one record: presence, type, length, format, range, decimal places,
        /// allowed codes, fields it depends on, and its custom rule.
        /// </summary>
        public void Validate(JObject record, string entity, string id, ValidationOutput output)
        {
            // The token is read before the presence test, so a blank string or null token that
            // counts as absent is still echoed in the missing-value error.
            var token = record[Name];
            if (!record.Has(Name))
            {
                if (IsMandatory)
                {
                    // A key missing from the record gives a null token, so the error then has no
                    // value.
                    output.AddError(entity, id, Name, token?.ToString(), "MISSING_REQUIRED_VALUE", Name + " is required.");
                }
                else if (Recommended)
                {
                    output.AddWarning(entity, id, Name, "MISSING_RECOMMENDED_VALUE", Name + " should be given.");
                }
            }
            else
            {
                // Only a present value is type-checked; an absent optional field produces no
                // INVALID_VALUE error.
                var problem = CheckValue(token);
                if (problem != null)
                {
                    output.AddError(entity, id, Name, ValueText(token), "INVALID_VALUE", Name + " " + problem);
                }
                // Dependencies are checked only while this field is present, and each absent one
                // gives its own error under the dependency's name rather than this field's.
                foreach (var dependency in Dependencies.Where(d => !record.Has(d)))
                {
                    output.AddError(entity, id, dependency, null, "MISSING_REQUIRED_VALUE", dependency + " is required when " + Name + " is present.");
                }
            }

            // The custom rule sees the whole record and runs even when this field is absent, so a
            // rule can require this field depending on other fields.
            if (CustomValidation != null && !CustomValidation.Check(record))
            {
                output.AddError(entity, id, Name, token == null ? null : ValueText(token), CustomValidation.ErrorCode, Name + " " + CustomValidation.Message);
            }
        }

        /// <summary>
        /// Null when the value fits the field, else what is wrong with it.
        /// </summary>
        private string CheckValue(JToken token)
        {
            // ValueText turns the token into culture-independent text; all parsing below uses that
            // text.
            var text = ValueText(token);
            switch (Type)
            {
                case FieldType.Integer:
                case FieldType.INTEGER:
                case FieldType.Int:
                case FieldType.Number:
                case FieldType.Long:
                case FieldType.BIGINT:
                    long whole;
                    // NumberStyles.Integer allows surrounding white space and a leading sign but
                    // no decimal point, so "12.5" fails here.
                    if (!long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
                    {
                        return "must be a whole number.";
                    }
                    // The range is tested first; the allowed codes are consulted only when the
                    // range passes, so at most one problem is reported.
                    return CheckRange(whole) ?? CheckCodes(text);

                case FieldType.Decimal:
                case FieldType.DECIMAL:
                case FieldType.Measurement:
                    decimal number;
                    // NumberStyles.Float also accepts an exponent, e.g. "1e3" reads as 1000, but
                    // not thousands separators.
                    if (!decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    {
                        return "must be a number.";
                    }
                    // Trailing zeros are not counted: with DecimalPlaces 1, "2.50" passes while
                    // "2.55" fails.
                    if (DecimalPlaces != null && CountDecimals(number) > DecimalPlaces)
                    {
                        return "must not have over " + DecimalPlaces + " decimals.";
                    }
                    return CheckRange(number) ?? CheckCodes(text);

                case FieldType.Boolean:
                case FieldType.BIT:
                    var flag = text.ToLowerInvariant();
                    // Text is compared in lower case, so a JSON true, whose text is "True", passes
                    // as "true".
                    return flag == "0" || flag == "1" || flag == "true" || flag == "false" ? null : "must be 0 or 1.";

                case FieldType.Date:
                case FieldType.DATE:
                    DateTime date;
                    // A token Json.NET already read as a date passes without parsing its text
                    // again.
                    return token.Type == JTokenType.Date || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                        ? null
                        : "must be a date.";

                case FieldType.Time:
                case FieldType.ISO8601TIME:
                    TimeSpan time;
                    DateTime dateTime;
                    // A duration such as "14:30" is tried first; otherwise a full date-time string
                    // is also accepted.
                    return TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out time) ||
                           DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime)
                        ? null
                        : "must be a time.";

                case FieldType.Guid:
                    Guid guid;
                    return Guid.TryParse(text, out guid) ? null : "must be a Guid.";

                case FieldType.Id:
                    Guid idGuid;
                    long idNumber;
                    return Guid.TryParse(text, out idGuid) || long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out idNumber)
                        ? null
                        : "must be a Guid or a whole number.";

                default:
                    // Only String, NVARCHAR and any other type without its own case reach here, so
                    // MaxLength and Regex are ignored for numeric, date and flag fields.
                    if (MaxLength != null && text.Length > MaxLength)
                    {
                        return "must not be longer than " + MaxLength + " characters.";
                    }
                    // The type name is fully qualified because the Regex property hides it.
                    // IsMatch finds a match anywhere in the text unless the pattern is anchored
                    // with ^ and $.
                    if (Regex != null && !System.Text.RegularExpressions.Regex.IsMatch(text, Regex))
                    {
                        return "has an invalid format.";
                    }
                    return CheckCodes(text);
            }
        }

        private string CheckRange(decimal value)
        {
            // Both bounds are inclusive: with MinValue 0 the value 0 passes and -1 fails.
            if (MinValue != null && value < MinValue)
            {
                return "must be at least " + MinValue.Value.ToString(CultureInfo.InvariantCulture) + ".";
            }
            if (MaxValue != null && value > MaxValue)
            {
                return "must not be over " + MaxValue.Value.ToString(CultureInfo.InvariantCulture) + ".";
            }
            return null;
        }

        private string CheckCodes(string text)
        {
            // Codes are compared ordinally and case-insensitively, so "pvc" matches an allowed
            // "PVC".
            if (PredefinedValues != null && !PredefinedValues.Any(v => string.Equals(v, text, StringComparison.OrdinalIgnoreCase)))
            {
                return "must be one of the allowed codes.";
            }
            return null;
        }

        /// <summary>
        /// Decimal places a value really has, trailing zeros not counted (2.500 has 1).
        /// </summary>
        internal static int CountDecimals(decimal value)
        {
            // Decimal division returns the value with its trailing zeros dropped, e.g. 2.500
            // becomes 2.5. The scale is then stored in bits 16 to 23 of the fourth GetBits
            // element, which here gives 1.
            var normalized = value / 1.000000000000000000000000000000000m;
            return (decimal.GetBits(normalized)[3] >> 16) & 0x7F;
        }

        private static string ValueText(JToken token)
        {
            // Floats are rendered through decimal with the invariant culture, so the text always
            // uses "." whatever the machine's locale.
            if (token.Type == JTokenType.Float)
            {
                return token.Value<decimal>().ToString(CultureInfo.InvariantCulture);
            }
            if (token.Type == JTokenType.Date)
            {
                // Dates use the round-trip "o" format, so the text they give is the same on every
                // machine.
                return token.Value<DateTime>().ToString("o", CultureInfo.InvariantCulture);
            }
            // String tokens give their raw value. Integers, booleans and other tokens give their
            // ToString text.
            return token.Type == JTokenType.String ? token.Value<string>() : token.ToString();
        }
    }
}
