using System;
using System.Globalization;

namespace TORLATIX.App.ValvaRia.VX.OBS_CONTROLS
{
    /// <summary>
    /// A value entered in a field of the observation control, with the catalog column it belongs
    /// to (e.g. "COL_ID_OBS_Distance") and the kind of value the column takes.
    /// </summary>
    public class StoredField
    {
        public enum FieldType
        {
            t_string,
            t_bool,
            t_decimal,
            t_int,
        }

        private object _value;

        public StoredField(string catalogColumnID, FieldType type, object value)
        {
            CatalogColumnID = catalogColumnID;
            Type = type;
            _value = value;
        }

        public string CatalogColumnID { get; }

        public FieldType Type { get; }

        public object GetValue() => _value;

        /// <summary>The catalog's description of the value (its ObsParam); null for the distance.</summary>
        public object CatalogParam { get; set; }

        /// <summary>The observation column the value is stored in (e.g. "OBS_Q1_Value"); null where none is known.</summary>
        public string DatabaseColumnID { get; set; }

        /// <summary>Raised when SetValue gives the field a new value, so its control shows it.</summary>
        public event EventHandler ValueChanged;

        /// <summary>Gives the field a value from outside the entry (e.g. a measuring device); valueKind "TXT" keeps it as text.</summary>
        public void SetValue(object value, string valueKind)
        {
            _value = valueKind == "TXT" && value != null ? Convert.ToString(value, CultureInfo.CurrentCulture) : value;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The value as text; null when no value was entered.</summary>
        public string GetValueString => _value == null ? null : Convert.ToString(_value, CultureInfo.CurrentCulture);

        /// <summary>The value as a yes/no; null when empty. Text is read as "true"/"false" or a number (0 is no).</summary>
        public bool? GetValueBool
        {
            get
            {
                if (IsEmpty) return null;
                bool b;
                return _value is string s && !bool.TryParse(s, out b) ? Convert.ToDecimal(s, CultureInfo.CurrentCulture) != 0 : Convert.ToBoolean(_value, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>The value as a number in the user's culture; null when empty.</summary>
        public decimal? GetValueDecimal => IsEmpty ? (decimal?)null : Convert.ToDecimal(_value, CultureInfo.CurrentCulture);

        /// <summary>The value as a whole number in the user's culture; null when empty.</summary>
        public int? GetValueInt => IsEmpty ? (int?)null : Convert.ToInt32(_value, CultureInfo.CurrentCulture);

        private bool IsEmpty => _value == null || string.IsNullOrEmpty(Convert.ToString(_value, CultureInfo.CurrentCulture));
    }
}
