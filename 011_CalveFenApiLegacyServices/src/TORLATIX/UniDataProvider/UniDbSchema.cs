using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace TORLATIX.UniDataProvider
{
    /// <summary>
    /// A database schema read from a CSDL file: &lt;Schema Namespace Version VersionTable&gt; with one
    /// EntityType (Key/PropertyRef, Property Name Type Nullable MaxLength) a table.
    /// </summary>
    public class UniDbSchema
    {
        public string Name { get; set; } = "";

        /// <summary>
        /// The schema version written to the version table of a created database.
        /// </summary>
        public string Version { get; set; } = "";

        /// <summary>
        /// The table holding the version rows (VER_* columns).
        /// </summary>
        public string? VersionTable { get; set; }

        public List<UniDbTable> Tables { get; } = new List<UniDbTable>();

        public static UniDbSchema LoadFromCsdl(string filePath)
        {
            XElement root = XDocument.Load(filePath).Root!;
            XNamespace ns = root.Name.Namespace;
            var schema = new UniDbSchema
            {
                Name = (string?)root.Attribute("Namespace") ?? "",
                Version = (string?)root.Attribute("Version") ?? "",
                VersionTable = (string?)root.Attribute("VersionTable")
            };
            foreach (XElement entityType in root.Elements(ns + "EntityType"))
            {
                var table = new UniDbTable { Name = (string)entityType.Attribute("Name")! };
                table.KeyColumns.AddRange(entityType.Elements(ns + "Key").Elements(ns + "PropertyRef")
                    .Select(p => (string)p.Attribute("Name")!));
                foreach (XElement property in entityType.Elements(ns + "Property"))
                {
                    table.Columns.Add(new UniDbColumn
                    {
                        Name = (string)property.Attribute("Name")!,
                        Type = (string)property.Attribute("Type")!,
                        Nullable = (bool?)property.Attribute("Nullable") ?? true,
                        MaxLength = (int?)property.Attribute("MaxLength")
                    });
                }
                schema.Tables.Add(table);
            }
            return schema;
        }
    }
}
