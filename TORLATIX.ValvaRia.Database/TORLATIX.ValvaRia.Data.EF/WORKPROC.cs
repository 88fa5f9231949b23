// Generated from the WORKPROC table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>WORKPROC row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "WORKPROC")]
    [Serializable]
    public partial class WORKPROC : TrackedEntity
    {
        /// <summary>
        /// This is the key of WORKPROC, a non-nullable Guid like the other keys here. EF keys
        /// attached WORKPROC rows by this value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid WP_PK { get => _WP_PK; set => SetValue(ref _WP_PK, value, "WP_PK"); }
        private Guid _WP_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WP_Key { get => _WP_Key; set => SetValue(ref _WP_Key, value, "WP_Key"); }
        private string _WP_Key;

        /// <summary>
        /// WP_Number is a nullable long, so values beyond int range, such as 3000000000, fit.
        /// WG_Number in WORKGROUP, by contrast, is a string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? WP_Number { get => _WP_Number; set => SetValue(ref _WP_Number, value, "WP_Number"); }
        private long? _WP_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WP_Description { get => _WP_Description; set => SetValue(ref _WP_Description, value, "WP_Description"); }
        private string _WP_Description;

        /// <summary>
        /// WP_Template_REF is a nullable Guid with no relationship declared for it, so its target
        /// can be found only by querying on the Guid.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? WP_Template_REF { get => _WP_Template_REF; set => SetValue(ref _WP_Template_REF, value, "WP_Template_REF"); }
        private Guid? _WP_Template_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WP_SortOrder { get => _WP_SortOrder; set => SetValue(ref _WP_SortOrder, value, "WP_SortOrder"); }
        private int? _WP_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? WP_SysData { get => _WP_SysData; set => SetValue(ref _WP_SysData, value, "WP_SysData"); }
        private decimal? _WP_SysData;

        /// <summary>
        /// WP_Deleted and WP_TimeStamp are nullable DateTime properties, as in WORKGROUP and WGWPX,
        /// and no code in this class assigns them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? WP_Deleted { get => _WP_Deleted; set => SetValue(ref _WP_Deleted, value, "WP_Deleted"); }
        private DateTime? _WP_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? WP_TimeStamp { get => _WP_TimeStamp; set => SetValue(ref _WP_TimeStamp, value, "WP_TimeStamp"); }
        private DateTime? _WP_TimeStamp;

        /// <summary>
        /// WP_Color is a nullable int with the same setter pattern. Nothing in this class converts
        /// it, so any encoding is up to the code that reads it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WP_Color { get => _WP_Color; set => SetValue(ref _WP_Color, value, "WP_Color"); }
        private int? _WP_Color;
    }
}
