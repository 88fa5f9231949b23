// Generated from the MGSMX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>MGSMX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "MGSMX")]
    [Serializable]
    public partial class MGSMX : TrackedEntity
    {
        /// <summary>
        /// The key is MSX_PK, a Guid of its own, so the same method group and single method pair
        /// could appear in two rows without clashing on the key.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MSX_PK { get => _MSX_PK; set => SetValue(ref _MSX_PK, value, "MSX_PK"); }
        private Guid _MSX_PK;

        /// <summary>
        /// Both foreign key columns are required Guids, so each row must carry a value for
        /// MSX_MethodGroup_FK and MSX_SingleMethod_FK.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid MSX_MethodGroup_FK { get => _MSX_MethodGroup_FK; set => SetValue(ref _MSX_MethodGroup_FK, value, "MSX_MethodGroup_FK"); }
        private Guid _MSX_MethodGroup_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid MSX_SingleMethod_FK { get => _MSX_SingleMethod_FK; set => SetValue(ref _MSX_SingleMethod_FK, value, "MSX_SingleMethod_FK"); }
        private Guid _MSX_SingleMethod_FK;

        /// <summary>
        /// A nullable int; null and 0 are distinct sort values as far as these accessors go.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MSX_SortOrder { get => _MSX_SortOrder; set => SetValue(ref _MSX_SortOrder, value, "MSX_SortOrder"); }
        private int? _MSX_SortOrder;

        /// <summary>
        /// A nullable DateTime with the same shape as MMX_TimeStamp in MGMGX.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MSX_TimeStamp { get => _MSX_TimeStamp; set => SetValue(ref _MSX_TimeStamp, value, "MSX_TimeStamp"); }
        private DateTime? _MSX_TimeStamp;
    }
}
