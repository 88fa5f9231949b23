/*
 * Lazily splits a sequence into chunks of the given size, with the last chunk holding any
 * remainder.
 */
using System.Runtime.CompilerServices;

namespace Web.WebDownloader.Code
{
    public static class SplitListExtension
    {
        public static IEnumerable<IEnumerable<T>> SplitList<T>(this IEnumerable<T> source, int size)
        {
            var list = new List<T>(size);
            var counter = 0;

            foreach (var element in source)
            {
                list.Add(element);
                counter++;

                // The size must be positive, because a size of zero makes the modulo throw on the
                // first element.
                if (counter % size != 0)
                {
                    continue;
                }

                // Full chunks are copied before the buffer is cleared and reused, but the final
                // partial chunk is yielded as the buffer itself.
                yield return list.ToList();
                list.Clear();
                counter = 0;
            }

            if (counter != 0)
            {
                yield return list;
            }
        }
    }
}
