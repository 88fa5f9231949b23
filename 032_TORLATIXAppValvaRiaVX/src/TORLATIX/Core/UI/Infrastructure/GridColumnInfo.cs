using System;

namespace TORLATIX.Core.UI.Infrastructure
{
    /// <summary>
    /// A grid column as a template view describes it: the field it shows and, for a column that
    /// shows a referenced object, the reference field and the referenced object's properties.
    /// </summary>
    public partial class GridColumnInfo
    {
        /// <summary>The field the column shows (for reference columns, the shown field's name).</summary>
        public string BoundColumn { get; set; }

        public string Caption { get; set; }

        /// <summary>The table the column's reference points into; null for a plain field.</summary>
        public string RefersTo { get; set; }

        /// <summary>The owner's foreign-key field that holds the reference.</summary>
        public string Reference { get; set; }

        /// <summary>The entity type of the referenced object (created when a new key is typed).</summary>
        public Type ReferenceType { get; set; }

        /// <summary>The referenced object's property shown in the column (its key).</summary>
        public string RefDisplayPropertyName { get; set; }

        /// <summary>The referenced object's primary-key property.</summary>
        public string RefIdPropertyName { get; set; }

        /// <summary>True when a reference column may be set by choosing or typing the referenced key.</summary>
        public bool IsReferenceSelection { get; set; }

        public Type DataType { get; set; } = typeof(object);

        /// <summary>The grid's name of the column: unique also where two reference columns show the same field.</summary>
        public string Key => RefersTo == null ? BoundColumn : Reference + "|" + BoundColumn;
    }
}
