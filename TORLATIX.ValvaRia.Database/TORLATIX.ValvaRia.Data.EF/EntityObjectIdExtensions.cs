using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.Data.EF
{
    public static class EntityObjectIdExtensions
    {
        /// <summary>The primary key of a table's row (its Guid key property); Guid.Empty for a row without one.</summary>
        public static Guid GetId(this EntityObject entity)
        {
            PropertyInfo key = entity.GetType().GetProperties()
                .FirstOrDefault(p => p.PropertyType == typeof(Guid) && p.GetCustomAttribute<EdmScalarPropertyAttribute>()?.EntityKeyProperty == true);
            return key == null ? Guid.Empty : (Guid)key.GetValue(entity);
        }
    }
}
