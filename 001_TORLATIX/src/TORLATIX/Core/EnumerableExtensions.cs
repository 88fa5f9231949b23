using System;
using System.Collections.Generic;

namespace TORLATIX.Core;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Runs action on every item, in order.
	/// </summary>
	public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
	{
		foreach (var item in items)
			action(item);
	}
}
