using System;
using System.Collections.Generic;

namespace Web.CommonModels.Extensions
{
    /// <summary>
    /// This class adds unavailable functions in .net version of the application
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Runs the action on each item at once; an exception stops the loop.
        /// </summary>
        public static void Each<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (var item in enumerable)
                action(item);
        }
    }
}
