/*
 * Case-insensitive ordinal helpers; ContainsCaseLess with an empty part gives true, since IndexOf
 * finds "" at position 0.
 */
using System;

namespace TORLATIX.Core;

/// <summary>
/// Case-insensitive string comparisons (ordinal, culture-independent).
/// </summary>
public static partial class StringExtensions
{
	public static bool EqualsCaseLess(this string value, string other)
	{
		return string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
	}

	public static bool ContainsCaseLess(this string value, string part)
	{
		return value.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
	}
}
