/*
 * Reads columns of NODE and SECTION entities by name. GetDefinition and GetValue treat a property
 * carrying EdmScalarPropertyAttribute as a model column and read it from the entity by reflection.
 * Any other name is looked up in the user-column dictionary, which ReadUserColumns fills from a
 * raw SELECT of the row. That dictionary must be read before GetValue can return a user column;
 * until then such columns yield null.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Reflection;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// Column access by name for NODE and SECTION: a model column is read from the entity, a user
    /// column (one the table holds but the model does not map) from the row as it was read last.
    /// </summary>
    internal static class SewerObjectColumns
    {
        public static ObjectBaseProperty GetDefinition(EntityObject entity, string name)
        {
            // A public property without the scalar attribute, such as a navigation property, is
            // defined by name only, like a column the model does not map.
            PropertyInfo property = entity.GetType().GetProperty(name);
            return property != null && property.GetCustomAttribute<EdmScalarPropertyAttribute>() != null
                ? ObjectBaseProperty.Create(name, property.PropertyType)
                : ObjectBaseProperty.Create(name);
        }

        public static object GetValue(EntityObject entity, IDictionary<string, object> userColumns, ObjectBaseProperty property)
        {
            if (property == null)
            {
                return null;
            }

            PropertyInfo mapped = entity.GetType().GetProperty(property.Name);
            if (mapped != null && mapped.GetCustomAttribute<EdmScalarPropertyAttribute>() != null)
            {
                return mapped.GetValue(entity);
            }

            // A name missing from the dictionary and a column that held DBNull both give null, so
            // the two cannot be told apart here.
            return userColumns != null && userColumns.TryGetValue(property.Name, out object value) ? value : null;
        }

        /// <summary>
        /// Reads every column of the table's row with that key that the model does not map; an
        /// empty dictionary when there is no such row.
        /// </summary>
        public static Dictionary<string, object> ReadUserColumns(ObjectContext context, string table, Type entityType, Guid key)
        {
            // Keys ignore case, so a column read as "Remark" is also found under "REMARK".
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            DbConnection connection = ((EntityConnection)context.Connection).StoreConnection;
            // Only a connection this method opened is closed in the finally block, so one the
            // context already holds open stays open.
            bool opened = false;
            if (connection.State != System.Data.ConnectionState.Open)
            {
                connection.Open();
                opened = true;
            }

            try
            {
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT * FROM " + table + " WHERE OBJ_PK = @key";
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@key";
                    parameter.DbType = System.Data.DbType.Guid;
                    parameter.Value = key;
                    command.Parameters.Add(parameter);
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        // Only the first row is read; with no matching row the dictionary stays
                        // empty.
                        if (reader.Read())
                        {
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                string name = reader.GetName(i);
                                // GetProperty matches case-sensitively, so a column whose name
                                // differs from a property only in case is kept as a user column.
                                if (entityType.GetProperty(name) == null)
                                {
                                    values[name] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                if (opened)
                {
                    connection.Close();
                }
            }

            return values;
        }
    }
}
