// Generated from the SMCPX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SMCPX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "SMCPX")]
    [Serializable]
    public partial class SMCPX : TrackedEntity
    {
        /// <summary>
        /// SCX_PK is the only key property. Apart from it, a row holds two required Guids, an
        /// optional sort order and an optional timestamp.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid SCX_PK { get => _SCX_PK; set => SetValue(ref _SCX_PK, value, "SCX_PK"); }
        private Guid _SCX_PK;

        /// <summary>
        /// IsNullable = false with a plain Guid, as on SCX_CostPosition_FK below, so every row
        /// carries both values. No navigation property resolves either one.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid SCX_SingleMethod_FK { get => _SCX_SingleMethod_FK; set => SetValue(ref _SCX_SingleMethod_FK, value, "SCX_SingleMethod_FK"); }
        private Guid _SCX_SingleMethod_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid SCX_CostPosition_FK { get => _SCX_CostPosition_FK; set => SetValue(ref _SCX_CostPosition_FK, value, "SCX_CostPosition_FK"); }
        private Guid _SCX_CostPosition_FK;

        /// <summary>
        /// A null sort order means no position is set, so callers ordering these rows must place
        /// nulls themselves.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SCX_SortOrder { get => _SCX_SortOrder; set => SetValue(ref _SCX_SortOrder, value, "SCX_SortOrder"); }
        private int? _SCX_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SCX_TimeStamp { get => _SCX_TimeStamp; set => SetValue(ref _SCX_TimeStamp, value, "SCX_TimeStamp"); }
        private DateTime? _SCX_TimeStamp;
    }
}
