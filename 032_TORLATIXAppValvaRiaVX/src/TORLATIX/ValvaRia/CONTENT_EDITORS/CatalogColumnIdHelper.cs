using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.CONTENT_EDITORS
{
    /// <summary>A column of the observation table a code parameter can be stored in.</summary>
    public class ColumnIdSpec
    {
        public ColumnIdSpec(string columnId, Type dataType)
        {
            ColumnId = columnId;
            DataType = dataType;
        }

        public string ColumnId { get; }

        public Type DataType { get; }
    }

    public static class CatalogColumnIdHelper
    {
        /// <summary>
        /// The value columns of the observation table of the catalog's object type (NOD: node
        /// observations, else section/lateral observations): its stored columns but keys and references.
        /// </summary>
        public static List<ColumnIdSpec> GenerateColumnIdsForObservationFields(string objectType)
        {
            Type entity = string.Equals(objectType, "NOD", StringComparison.OrdinalIgnoreCase) ? typeof(NODOBS) : typeof(SECOBS);
            return entity.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.GetCustomAttribute<EdmScalarPropertyAttribute>() is EdmScalarPropertyAttribute a && !a.EntityKeyProperty)
                .Where(p => (Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType) != typeof(Guid))
                .OrderBy(p => p.Name, StringComparer.Ordinal)
                .Select(p => new ColumnIdSpec(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType))
                .ToList();
        }
    }
}
