using System;

namespace TORLATIX.Core;

public static partial class StringExtensions
{
	/// <summary>
	/// True when the text equals one of the values (ordinal, case as given).
	/// </summary>
	public static bool In(this string value, params string[] values) =>
		value != null && Array.IndexOf(values, value) >= 0;
}
