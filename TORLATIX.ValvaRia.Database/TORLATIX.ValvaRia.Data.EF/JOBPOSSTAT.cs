// Generated from the JOBPOSSTAT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBPOSSTAT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBPOSSTAT")]
    [Serializable]
    public partial class JOBPOSSTAT : TrackedEntity
    {
        /// <summary>
        /// Entity key for the row. The setter hands the field and the literal "JPS_PK" to SetValue,
        /// so the string must stay equal to the property name.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JPS_PK { get => _JPS_PK; set => SetValue(ref _JPS_PK, value, "JPS_PK"); }
        /// <summary>
        /// Backing field. Assign through JPS_PK so the write goes through SetValue.
        /// </summary>
        private Guid _JPS_PK;

        /// <summary>
        /// Required parent link, a non-nullable Guid with IsNullable = false. Several rows may
        /// point at the same parent, because this class does not enforce uniqueness.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JPS_JobPosition_FK { get => _JPS_JobPosition_FK; set => SetValue(ref _JPS_JobPosition_FK, value, "JPS_JobPosition_FK"); }
        private Guid _JPS_JobPosition_FK;

        /// <summary>
        /// A required int, and, apart from the key and the parent link, the only column here
        /// declared IsNullable = false. A new instance holds the int default until it is assigned,
        /// so an unset status cannot be told apart from a stored one.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public int JPS_Status { get => _JPS_Status; set => SetValue(ref _JPS_Status, value, "JPS_Status"); }
        private int _JPS_Status;

        /// <summary>
        /// Nullable date, independent of JPS_TimeStamp. One can be set while the other is null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JPS_Date { get => _JPS_Date; set => SetValue(ref _JPS_Date, value, "JPS_Date"); }
        private DateTime? _JPS_Date;

        /// <summary>
        /// Editor and memo are free nullable strings with no checks in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JPS_Editor { get => _JPS_Editor; set => SetValue(ref _JPS_Editor, value, "JPS_Editor"); }
        private string _JPS_Editor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JPS_Memo { get => _JPS_Memo; set => SetValue(ref _JPS_Memo, value, "JPS_Memo"); }
        private string _JPS_Memo;

        /// <summary>
        /// Nullable sort value. Rows with null need their own ordering rule.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JPS_SortOrder { get => _JPS_SortOrder; set => SetValue(ref _JPS_SortOrder, value, "JPS_SortOrder"); }
        private int? _JPS_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JPS_SysData { get => _JPS_SysData; set => SetValue(ref _JPS_SysData, value, "JPS_SysData"); }
        private decimal? _JPS_SysData;

        /// <summary>
        /// Nullable DateTime. Null means no date is stored.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JPS_Deleted { get => _JPS_Deleted; set => SetValue(ref _JPS_Deleted, value, "JPS_Deleted"); }
        private DateTime? _JPS_Deleted;

        /// <summary>
        /// Nullable DateTime. This class never sets it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JPS_TimeStamp { get => _JPS_TimeStamp; set => SetValue(ref _JPS_TimeStamp, value, "JPS_TimeStamp"); }
        private DateTime? _JPS_TimeStamp;
    }
}
