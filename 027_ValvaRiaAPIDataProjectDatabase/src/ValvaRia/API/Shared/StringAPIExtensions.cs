using System;

namespace ValvaRia.API.Shared
{
    public static class StringAPIExtensions
    {
        /// <summary>
        /// The part before the first occurrence of <paramref name="marker"/>, for example "srv"
        /// from "srv\inst"; the whole text when the marker is absent.
        /// </summary>
        public static string SubstringAPITill(this string text, string marker)
        {
            var index = text.IndexOf(marker, StringComparison.Ordinal);
            return index < 0 ? text : text.Substring(0, index);
        }

        /// <summary>
        /// The part after the first occurrence of <paramref name="marker"/>, for example "inst"
        /// from "srv\inst"; empty when the marker is absent.
        /// </summary>
        public static string SubstringAPIFrom(this string text, string marker)
        {
            var index = text.IndexOf(marker, StringComparison.Ordinal);
            return index < 0 ? string.Empty : text.Substring(index + marker.Length);
        }
    }
}
