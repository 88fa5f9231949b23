using System;
using System.Globalization;

namespace TORLATIX.Core;

/// <summary>
/// Text helpers of CoreLib: parts of delimited text, lenient number parsing and the format of
/// yes/no values.
/// </summary>
public static partial class CoreLib
{
	/// <summary>
	/// Format of check values in summaries (bool.ToString(CHECKY) gives "True"/"False" in any culture).
	/// </summary>
	public static readonly IFormatProvider CHECKY = CultureInfo.InvariantCulture;

	/// <summary>
	/// Part number <paramref name="index"/> (1-based) of text split at <paramref name="separator"/>.
	/// With <paramref name="rest"/> the part runs to the end of the text, separators included
	/// ("a=b=c", part 2 with rest gives "b=c"). A part that does not exist gives "".
	/// </summary>
	public static string PartOf(int index, string text, string separator, bool rest = false)
	{
		if (string.IsNullOrEmpty(text) || index < 1)
			return string.Empty;
		if (string.IsNullOrEmpty(separator))
			return index == 1 ? text : string.Empty;
		int start = 0;
		for (int i = 1; i < index; i++)
		{
			int found = text.IndexOf(separator, start, StringComparison.Ordinal);
			if (found < 0)
				return string.Empty;
			start = found + separator.Length;
		}
		if (rest)
			return text.Substring(start);
		int end = text.IndexOf(separator, start, StringComparison.Ordinal);
		return end < 0 ? text.Substring(start) : text.Substring(start, end - start);
	}

	/// <summary>
	/// Whole number of a text or value; text that is no number gives 0.
	/// </summary>
	public static int ToInt(object value)
	{
		if (value == null || value is DBNull)
			return 0;
		if (value is IConvertible && !(value is string))
			return Convert.ToInt32(value, CultureInfo.InvariantCulture);
		var text = value.ToString().Trim();
		if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result))
			return result;
		return double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var number)
			? (int)number
			: 0;
	}
}
