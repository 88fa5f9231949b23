// Generated from the NODATTR table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODATTR row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODATTR")]
    [Serializable]
    public partial class NODATTR : TrackedEntity
    {
        /// <summary>
        /// ATTR_PK is the entity key. ATTR_Node_FK below is required, so every attribute row
        /// carries a value there.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid ATTR_PK { get => _ATTR_PK; set => SetValue(ref _ATTR_PK, value, "ATTR_PK"); }
        /// <summary>
        /// Written through SetValue by the setter above, or directly by code in another part of
        /// this partial class.
        /// </summary>
        private Guid _ATTR_PK;

        /// <summary>
        /// A non-nullable Guid marked IsNullable false; the CLR type and the attribute agree.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid ATTR_Node_FK { get => _ATTR_Node_FK; set => SetValue(ref _ATTR_Node_FK, value, "ATTR_Node_FK"); }
        private Guid _ATTR_Node_FK;

        /// <summary>
        /// The attribute id is text, not a Guid, and may be null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string ATTR_AttributeID { get => _ATTR_AttributeID; set => SetValue(ref _ATTR_AttributeID, value, "ATTR_AttributeID"); }
        private string _ATTR_AttributeID;

        /// <summary>
        /// Kept as text in a string property. The accessors neither parse nor check it, so any
        /// string is accepted.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string ATTR_Shape_WKT { get => _ATTR_Shape_WKT; set => SetValue(ref _ATTR_Shape_WKT, value, "ATTR_Shape_WKT"); }
        private string _ATTR_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string ATTR_Description { get => _ATTR_Description; set => SetValue(ref _ATTR_Description, value, "ATTR_Description"); }
        private string _ATTR_Description;

        /// <summary>
        /// A nullable int, so rows may have no sort position.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? ATTR_SortOrder { get => _ATTR_SortOrder; set => SetValue(ref _ATTR_SortOrder, value, "ATTR_SortOrder"); }
        private int? _ATTR_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? ATTR_SysData { get => _ATTR_SysData; set => SetValue(ref _ATTR_SysData, value, "ATTR_SysData"); }
        private decimal? _ATTR_SysData;

        /// <summary>
        /// A nullable DateTime; the accessors attach no meaning to null here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? ATTR_Deleted { get => _ATTR_Deleted; set => SetValue(ref _ATTR_Deleted, value, "ATTR_Deleted"); }
        private DateTime? _ATTR_Deleted;

        /// <summary>
        /// The last column of the class; like ATTR_Deleted, it allows null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? ATTR_TimeStamp { get => _ATTR_TimeStamp; set => SetValue(ref _ATTR_TimeStamp, value, "ATTR_TimeStamp"); }
        private DateTime? _ATTR_TimeStamp;
    }
}
