using System;

namespace Valvaria.Merger.ProjectMergeConflict
{
    /// <summary>
    /// Represents a conflict for the merger entry model.
    /// </summary>
    public class ConflictItem : ITableConflictItem
    {
        /// <summary>
        /// Order number of the database this item comes from.
        /// </summary>
        public int TargetOrder { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier of the entry.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets a string representation of the unique identifier of the entry.
        /// </summary>
        public string Identifier => Id.ToString();
    }

    /// <summary>
    /// Represents a conflict for the merger entry model.
    /// </summary>
    public class PrimaryKeySubstitutionConflictItem : ITableConflictItem
    {
        public int TargetOrder { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier of the entry.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Gets a string representation of the unique identifier of the entry.
        /// </summary>
        public string Identifier => Id.ToString();
    }

    /// <summary>
    /// Represents a conflict for the merger key model.
    /// </summary>
    public class KeyConflictItem : ITableConflictItem
    {
        public int TargetOrder { get; set; }

        /// <summary>
        /// Gets or sets the unique identifier of the key.
        /// </summary>
        public Guid Id { get; set; }
        
        /// <summary>
        /// Key value that conflicts, held beside the row Id.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets a string representation of the unique identifier of the key.
        /// </summary>
        public string Identifier => Id.ToString();
    }

    /// <summary>
    /// Represents a conflict for the merger singleton table model.
    /// </summary>
    public class SingletonTableConflictItem : IConflictItem
    {
        /// <summary>
        /// Order number of the database this item comes from.
        /// </summary>
        public int TargetOrder { get; set; }

        /// <summary>
        /// Gets or sets the key of the singleton table.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets a string representation of the key of the singleton table.
        /// </summary>
        public string Identifier => Key;
    }
}
