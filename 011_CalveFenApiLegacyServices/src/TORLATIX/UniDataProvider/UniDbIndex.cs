/*
 * Reads each unqualified Index element under the file's root into a UniDbIndex, in file order.
 * GetSchemaUpdateStatements later turns the indexes whose table is in the schema into CREATE INDEX
 * statements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace TORLATIX.UniDataProvider
{
    /// <summary>
    /// An index from the schema indexes file (&lt;SchemaIndexes&gt;&lt;Index Name Table Columns Unique/&gt;).
    /// </summary>
    public class UniDbIndex
    {
        public string Name { get; set; } = "";

        public string Table { get; set; } = "";

        public List<string> Columns { get; } = new List<string>();

        public bool Unique { get; set; }

        public static List<UniDbIndex> LoadFromXml(string filePath)
        {
            var indexes = new List<UniDbIndex>();
            foreach (XElement element in XDocument.Load(filePath).Root!.Elements("Index"))
            {
                // A missing Unique attribute gives a non-unique index.
                var index = new UniDbIndex
                {
                    Name = (string)element.Attribute("Name")!,
                    Table = (string)element.Attribute("Table")!,
                    Unique = (bool?)element.Attribute("Unique") ?? false
                };
                // Columns is a comma list with spaces around names trimmed, so "Id, Name" gives Id
                // then Name.
                index.Columns.AddRange(((string)element.Attribute("Columns")!).Split(',').Select(c => c.Trim()));
                indexes.Add(index);
            }
            return indexes;
        }
    }
}
