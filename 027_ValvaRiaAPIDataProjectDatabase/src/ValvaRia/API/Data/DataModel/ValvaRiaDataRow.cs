using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace ValvaRia.API.Data.DataModel
{
    /// <summary>
    /// One row of a table, held in the public settable properties of the derived class (named
    /// like the columns). A row remembers which columns it was read with and the key value as
    /// stored, so an update writes back exactly those columns to exactly that row.
    /// </summary>
    public abstract class ValvaRiaDataRow
    {
        private readonly List<string> m_loadedColumns = new List<string>();

        public abstract string TableName { get; }

        public abstract string KeyColumn { get; }

        internal object StoredKeyValue { get; private set; }

        internal IEnumerable<string> LoadedColumns
        {
            get { return m_loadedColumns; }
        }

        internal void Load(IDataRecord record)
        {
            m_loadedColumns.Clear();
            for (var i = 0; i < record.FieldCount; i++)
            {
                var column = record.GetName(i);
                var raw = record.IsDBNull(i) ? null : record.GetValue(i);
                if (string.Equals(column, KeyColumn, StringComparison.OrdinalIgnoreCase))
                {
                    StoredKeyValue = raw;
                }

                var property = FindColumnProperty(column);
                if (property == null)
                {
                    continue;
                }
                var value = ConvertValue(raw, property.PropertyType);
                // A missing value cannot go into a non-nullable property; it keeps its default.
                if (value != null || !property.PropertyType.IsValueType || Nullable.GetUnderlyingType(property.PropertyType) != null)
                {
                    property.SetValue(this, value, null);
                }
                m_loadedColumns.Add(property.Name);
            }
        }

        internal object GetColumnValue(string column)
        {
            return FindColumnProperty(column).GetValue(this, null);
        }

        private PropertyInfo FindColumnProperty(string column)
        {
            return GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(p => p.CanWrite && p.GetSetMethod() != null &&
                                     string.Equals(p.Name, column, StringComparison.OrdinalIgnoreCase));
        }

        private static object ConvertValue(object value, Type targetType)
        {
            if (value == null)
            {
                return null;
            }
            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type == typeof(Guid))
            {
                var bytes = value as byte[];
                return bytes != null ? new Guid(bytes) : Guid.Parse(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
