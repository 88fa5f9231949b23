using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Data.Descriptor
{
    /// <summary>
    /// The tables and columns of the project databases as the EF model declares them, looked up by
    /// name without regard to case.
    /// </summary>
    public class DataDescriptor
    {
        private static readonly Lazy<DataDescriptor> _schemaWCUSER = new Lazy<DataDescriptor>(() => new DataDescriptor("WCUSERModel"));
        private static readonly Lazy<DataDescriptor> _instance = new Lazy<DataDescriptor>(() => new DataDescriptor(null));

        private readonly Dictionary<string, SchemaObject> _objects;

        private DataDescriptor(string modelNamespace)
        {
            _objects = typeof(WCUSEREntities).Assembly.GetTypes()
                .Select(t => new { Type = t, Attribute = t.GetCustomAttribute<EdmEntityTypeAttribute>() })
                .Where(t => t.Attribute != null && (modelNamespace == null || t.Attribute.NamespaceName == modelNamespace))
                .ToDictionary(t => t.Attribute.Name, t => new SchemaObject(t.Attribute.Name, t.Type), StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The user (project) database.</summary>
        public static DataDescriptor SchemaWCUSER => _schemaWCUSER.Value;

        /// <summary>The tables of all project databases (user and meta).</summary>
        public static DataDescriptor Instance => _instance.Value;

        /// <summary>
        /// The prefix the columns of that table share, from its key column (EQ_PK gives "EQ_"); null
        /// when the model has no such table.
        /// </summary>
        public string GetPropertyNamePrefix(string tableName)
        {
            PropertyInfo key = GetSchemaObject(tableName)?.EntityType.GetProperties()
                .FirstOrDefault(p => p.GetCustomAttribute<EdmScalarPropertyAttribute>()?.EntityKeyProperty == true);
            if (key == null)
            {
                return null;
            }
            return key.Name.EndsWith("PK", StringComparison.Ordinal) ? key.Name.Substring(0, key.Name.Length - 2) : key.Name + "_";
        }

        /// <summary>The table of that name; null when the model has none.</summary>
        public SchemaObject GetSchemaObject(string name)
        {
            SchemaObject schemaObject;
            return name != null && _objects.TryGetValue(name, out schemaObject) ? schemaObject : null;
        }
    }

    /// <summary>A table of the model: its entity type and its columns.</summary>
    public class SchemaObject
    {
        private readonly Dictionary<string, SchemaProperty> _properties;

        public SchemaObject(string name, Type entityType)
        {
            Name = name;
            EntityType = entityType;
            _properties = entityType.GetProperties()
                .Where(p => p.GetCustomAttribute<EdmScalarPropertyAttribute>() != null)
                .ToDictionary(p => p.Name, p => new SchemaProperty(p.Name, p.PropertyType), StringComparer.OrdinalIgnoreCase);
        }

        public string Name { get; }

        public Type EntityType { get; }

        /// <summary>The column of that name, spelled as the model spells it; null when the table has none.</summary>
        public SchemaProperty GetSchemaProperty(string name)
        {
            SchemaProperty property;
            return name != null && _properties.TryGetValue(name, out property) ? property : null;
        }
    }

    /// <summary>A column of a table of the model.</summary>
    public class SchemaProperty
    {
        public SchemaProperty(string name, Type propertyType)
        {
            Name = name;
            PropertyType = propertyType;
        }

        public string Name { get; }

        public Type PropertyType { get; }
    }
}
