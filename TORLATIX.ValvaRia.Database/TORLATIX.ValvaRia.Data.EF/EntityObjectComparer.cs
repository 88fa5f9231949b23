using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// Two entities are the same row when they are of the same entity type and their key columns
    /// ([EdmScalarProperty(EntityKeyProperty = true)]) hold equal values, attached or not.
    /// </summary>
    public class EntityObjectComparer : System.Collections.Generic.IEqualityComparer<EntityObject>
    {
        public bool Equals(EntityObject x, EntityObject y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null || x.GetType() != y.GetType()) return false;
            return KeyValues(x).SequenceEqual(KeyValues(y));
        }

        public int GetHashCode(EntityObject obj)
        {
            if (obj == null) return 0;
            int hash = obj.GetType().GetHashCode();
            foreach (object value in KeyValues(obj))
                hash = hash * 31 + (value?.GetHashCode() ?? 0);
            return hash;
        }

        private static object[] KeyValues(EntityObject entity)
        {
            return entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetCustomAttribute<EdmScalarPropertyAttribute>()?.EntityKeyProperty == true)
                .Select(p => p.GetValue(entity))
                .ToArray();
        }
    }
}
