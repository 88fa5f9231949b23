using System.Collections.Generic;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.Core.UI.Infrastructure
{
    /// <summary>What a list grid shows: its columns, for a user of a level, under the program's settings.</summary>
    public class GridConfig
    {
        public IEnumerable<GridColumnInfo> Columns { get; set; }

        public ProgramConfig ApplicationConfig { get; set; }

        /// <summary>The user's level (ProgramUser.UserLevel).</summary>
        public int UserPermissions { get; set; }
    }
}
