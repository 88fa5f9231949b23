// Generated from the MGMGX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>MGMGX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "MGMGX")]
    [Serializable]
    public partial class MGMGX : TrackedEntity
    {
        /// <summary>
        /// MMX_PK is the key, so a row's identity is its own Guid and not the Parent and Child
        /// pair.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MMX_PK { get => _MMX_PK; set => SetValue(ref _MMX_PK, value, "MMX_PK"); }
        private Guid _MMX_PK;

        /// <summary>
        /// Parent and Child are both required Guids. Nothing in this class stops them from holding
        /// the same value, or a second row from repeating the pair.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid MMX_Parent_FK { get => _MMX_Parent_FK; set => SetValue(ref _MMX_Parent_FK, value, "MMX_Parent_FK"); }
        private Guid _MMX_Parent_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid MMX_Child_FK { get => _MMX_Child_FK; set => SetValue(ref _MMX_Child_FK, value, "MMX_Child_FK"); }
        private Guid _MMX_Child_FK;

        /// <summary>
        /// Nullable, so a link may carry no sort position.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MMX_SortOrder { get => _MMX_SortOrder; set => SetValue(ref _MMX_SortOrder, value, "MMX_SortOrder"); }
        private int? _MMX_SortOrder;

        /// <summary>
        /// A nullable time stamp, the only date column of this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MMX_TimeStamp { get => _MMX_TimeStamp; set => SetValue(ref _MMX_TimeStamp, value, "MMX_TimeStamp"); }
        /// <summary>
        /// Read directly by the getter, with no conversion or default.
        /// </summary>
        private DateTime? _MMX_TimeStamp;
    }
}
