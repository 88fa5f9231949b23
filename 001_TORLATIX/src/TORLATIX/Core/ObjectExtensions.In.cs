using System;
using System.Collections.Generic;

namespace TORLATIX.Core;

public static partial class ObjectExtensions
{
	/// <summary>
	/// True when the value equals one of the values (default equality of T).
	/// </summary>
	public static bool In<T>(this T value, params T[] values) =>
		values != null && Array.IndexOf(values, value) >= 0;
}
