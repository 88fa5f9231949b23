using System.Collections.Generic;

namespace TORLATIX.UniDataProvider
{
    /// <summary>
    /// A table of a schema (CSDL EntityType) with its columns and primary key.
    /// </summary>
    public class UniDbTable
    {
        public string Name { get; set; } = "";

        public List<UniDbColumn> Columns { get; } = new List<UniDbColumn>();

        public List<string> KeyColumns { get; } = new List<string>();
    }
}
