/*
 * Parses the definitions file into one UniDbDatabaseDefinition per database type, each holding its
 * quote characters and its schema-to-column type mappings. GetDatabase hands these to
 * UniDataProvider, which quotes names and maps column types with them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using TORLATIX.Data;

namespace TORLATIX.UniDataProvider.UniDbTypeMapping
{
    /// <summary>
    /// Database definitions read from XML: per database type the quoting of names and the column
    /// type for each schema type (&lt;UniDbDefinitions&gt;&lt;Database Type=".."&gt;&lt;TypeMapping .../&gt;).
    /// </summary>
    public class UniDbDefinitions
    {
        private readonly Dictionary<DatabaseType, UniDbDatabaseDefinition> _databases = new Dictionary<DatabaseType, UniDbDatabaseDefinition>();

        public static UniDbDefinitions CreateFromXml(string filePath)
        {
            var definitions = new UniDbDefinitions();
            foreach (XElement database in XDocument.Load(filePath).Root!.Elements("Database"))
            {
                // The Type attribute matches an enum name ignoring case, so "sqlite" gives SQLite;
                // a name outside the enum makes Enum.Parse throw ArgumentException.
                var type = (DatabaseType)Enum.Parse(typeof(DatabaseType), (string)database.Attribute("Type")!, true);
                // A missing quote attribute defaults to a double quote on that side.
                var definition = new UniDbDatabaseDefinition(
                    (string?)database.Attribute("QuotePrefix") ?? "\"", (string?)database.Attribute("QuoteSuffix") ?? "\"");
                foreach (XElement mapping in database.Elements("TypeMapping"))
                {
                    // A later TypeMapping for the same SchemaType replaces the earlier one.
                    definition.AddTypeMapping((string)mapping.Attribute("SchemaType")!, (string)mapping.Attribute("DbType")!,
                        (string?)mapping.Attribute("SizedDbType"));
                }
                // A second Database element of the same type replaces the first.
                definitions._databases[type] = definition;
            }
            return definitions;
        }

        /// <summary>
        /// Asking for a type that the file did not define throws instead of returning null.
        /// </summary>
        public UniDbDatabaseDefinition GetDatabase(DatabaseType databaseType)
        {
            if (!_databases.TryGetValue(databaseType, out UniDbDatabaseDefinition? definition))
            {
                throw new NotSupportedException($"The database definitions hold no entry for {databaseType}.");
            }
            return definition;
        }
    }
}
