using System;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;

namespace TORLATIX.ValvaRia.CommonBase.Extensions
{
    public static class ObjectSetExtensions
    {
        /// <summary>
        /// The first entity that matches: first among those the context holds (also added ones not
        /// yet saved, but not deleted ones), then in the database; null when none matches.
        /// </summary>
        public static T Find<T>(this ObjectSet<T> set, Expression<Func<T, bool>> predicate) where T : class
        {
            Func<T, bool> match = predicate.Compile();
            T local = set.Context.ObjectStateManager
                .GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged)
                .Select(e => e.Entity).OfType<T>().FirstOrDefault(match);
            return local ?? set.FirstOrDefault(predicate);
        }
    }
}
