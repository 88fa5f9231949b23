using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// A PROJDIR row as the project registry keeps it (ProjectItem.ProjDirMetadata): its columns as
    /// a JSON object, base64 encoded, so a lost project list can be rebuilt from the registry.
    /// </summary>
    public partial class PROJDIR
    {
        private static readonly PropertyInfo[] s_columns = typeof(PROJDIR).GetProperties()
            .Where(p => p.GetCustomAttribute<EdmScalarPropertyAttribute>() != null).ToArray();

        /// <summary>The row's columns as base64 encoded UTF-8 JSON, one member a column.</summary>
        public string ToMetadata()
        {
            var values = s_columns.ToDictionary(p => p.Name, p => p.GetValue(this));
            return Convert.ToBase64String(JsonSerializer.SerializeToUtf8Bytes(values));
        }

        /// <summary>
        /// Sets the columns from JSON values (the decoded metadata); members that name no column are
        /// left out.
        /// </summary>
        public void SetValues(IDictionary<string, JsonElement> values)
        {
            foreach (PropertyInfo column in s_columns)
            {
                if (values.TryGetValue(column.Name, out JsonElement value))
                    column.SetValue(this, value.ValueKind == JsonValueKind.Null ? null : value.Deserialize(column.PropertyType));
            }
        }
    }
}
