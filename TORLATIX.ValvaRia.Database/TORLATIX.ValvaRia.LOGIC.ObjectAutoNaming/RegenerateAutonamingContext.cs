using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming
{
    /// <summary>What renaming sections works on: the project database and its naming model.</summary>
    public class RegenerateAutonamingContext
    {
        public WCUSEREntities DbContext { get; set; }

        public AutoNamingModel AutonamingFormat { get; set; }

        /// <summary>Keys are cut to <see cref="RegenerateAutonamingKeys.MaxKeyLength"/> characters (the database keeps them in file paths).</summary>
        public bool ShouldTruncateLongPaths { get; set; }
    }
}
