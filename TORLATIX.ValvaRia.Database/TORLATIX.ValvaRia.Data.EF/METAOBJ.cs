// Generated from the METAOBJ table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>METAOBJ row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "METAOBJ")]
    [Serializable]
    public partial class METAOBJ : TrackedEntity
    {
        /// <summary>
        /// OBJ_PK is the only property marked as entity key, so it alone identifies a row to the
        /// model. The getter reads the field directly, and only writes pass through TrackedEntity's
        /// SetValue with the literal "OBJ_PK".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid OBJ_PK { get => _OBJ_PK; set => SetValue(ref _OBJ_PK, value, "OBJ_PK"); }
        /// <summary>
        /// Backing field for OBJ_PK. Any code in another part of this partial class that assigns it
        /// directly skips SetValue.
        /// </summary>
        private Guid _OBJ_PK;

        /// <summary>
        /// Marked not nullable, and Guid has no null state, so every row carries a value here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid OBJ_ProjDir_REF { get => _OBJ_ProjDir_REF; set => SetValue(ref _OBJ_ProjDir_REF, value, "OBJ_ProjDir_REF"); }
        private Guid _OBJ_ProjDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Key { get => _OBJ_Key; set => SetValue(ref _OBJ_Key, value, "OBJ_Key"); }
        private string _OBJ_Key;

        /// <summary>
        /// Held as text, unlike the Guid-typed OBJ_PK and OBJ_ProjDir_REF, so a query on it
        /// compares strings and not Guids.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Foreign_REF { get => _OBJ_Foreign_REF; set => SetValue(ref _OBJ_Foreign_REF, value, "OBJ_Foreign_REF"); }
        private string _OBJ_Foreign_REF;

        /// <summary>
        /// A nullable int, so a row may have no sort position at all.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_SortOrder { get => _OBJ_SortOrder; set => SetValue(ref _OBJ_SortOrder, value, "OBJ_SortOrder"); }
        private int? _OBJ_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_SysData { get => _OBJ_SysData; set => SetValue(ref _OBJ_SysData, value, "OBJ_SysData"); }
        private decimal? _OBJ_SysData;

        /// <summary>
        /// A nullable DateTime. Null is a valid stored state, and the accessors attach no meaning
        /// to it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_Deleted { get => _OBJ_Deleted; set => SetValue(ref _OBJ_Deleted, value, "OBJ_Deleted"); }
        private DateTime? _OBJ_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_TimeStamp { get => _OBJ_TimeStamp; set => SetValue(ref _OBJ_TimeStamp, value, "OBJ_TimeStamp"); }
        private DateTime? _OBJ_TimeStamp;
    }
}
