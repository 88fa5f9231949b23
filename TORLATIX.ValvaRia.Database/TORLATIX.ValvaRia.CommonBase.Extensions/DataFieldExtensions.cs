using System;
using System.Globalization;

namespace TORLATIX.ValvaRia.CommonBase.Extensions
{
	/// <summary>
	/// Values of database fields as reports show them: an empty field gives the empty value.
	/// </summary>
	public static class DataFieldExtensions
	{
		/// <summary>The reference, or Guid.Empty when the field is empty.</summary>
		public static Guid DataField(this Guid? value) => value ?? Guid.Empty;

		/// <summary>The text, or "" when the field is empty.</summary>
		public static string DataField(this string value) => value ?? string.Empty;

		/// <summary>The value as text in the invariant culture, or "" when the field is empty.</summary>
		public static string DataFieldToString(this object value) => Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;

		/// <summary>The date as yyyy-MM-dd.</summary>
		public static string ToStringISODate(this DateTime value) => value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
	}
}
