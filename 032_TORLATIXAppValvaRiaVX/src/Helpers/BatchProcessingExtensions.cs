/*
 * Splits a sequence into consecutive lists of a fixed size, and the last list may be shorter.
 * Batch checks its arguments eagerly and then hands off to a lazy iterator, so bad arguments throw
 * at the call instead of on first enumeration.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
    internal static class BatchProcessingExtensions
    {
        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> source, int size)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            if (size <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(size), "Batch size must be greater than zero.");
            }

            return BatchIterator(source, size);
        }

        /// <summary>
        /// For example, 5 items with size 2 yield [a,b], [c,d], [e]. An empty source yields no
        /// batches.
        /// </summary>
        private static IEnumerable<IEnumerable<T>> BatchIterator<T>(IEnumerable<T> source, int size)
        {
            List<T> batch = new List<T>(size);

            foreach (T item in source)
            {
                batch.Add(item);

                if (batch.Count == size)
                {
                    yield return batch;
                    // A new list is allocated after each yield instead of clearing the old one, so
                    // batches already handed to the caller keep their contents.
                    batch = new List<T>(size);
                }
            }

            if (batch.Count > 0)
            {
                yield return batch;
            }
        }
    }
}
