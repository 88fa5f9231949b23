using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMergeConflict
{
    /// <summary>
    /// Groups the competing items for one table; the chosen item is given by index into
    /// SpecificItems.
    /// </summary>
    public class ConflictBase<TItem> : IConflict
        where TItem : IConflictItem
    {
        /// <summary>
        /// Gets a list of conflict items in this conflict (e.g. diagnosis conflicts).
        /// </summary>
        public IEnumerable<IConflictItem> Items => SpecificItems.Cast<IConflictItem>();

        /// <summary>
        /// Items exposes this same list cast to IConflictItem, so indexes match between the two.
        /// </summary>
        public List<TItem> SpecificItems { get; set; }

        /// <summary>
        /// Gets the index of the item in <see cref="Items"/> that shall be inserted to the target project.
        /// <para>
        /// If <see cref="SelectedItemIndex"/> is <code>null</code>, unknown, or invalid, no item shall be inserted.
        /// </para>
        /// </summary>
        public int? SelectedItemIndex { get; set; }

        public string TableName { get; set; }

        public IEnumerable<string> Columns { get; set; }
    }

    public class MergeConflict : ConflictBase<ITableConflictItem>
    {
        /// <summary>
        /// Gets the type of resolution that can be used, if applicable.
        /// </summary>
        public ResolutionType ResolutionType { get; set; }
    }

    public class KeyConflict : ConflictBase<KeyConflictItem>
    {
    }

    public class SingletonTableConflict : ConflictBase<SingletonTableConflictItem>
    {
    }
}
