// Generated from the JOBREPSTAT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBREPSTAT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBREPSTAT")]
    [Serializable]
    public partial class JOBREPSTAT : TrackedEntity
    {
        /// <summary>
        /// Entity key of JOBREPSTAT in the WCUSERModel conceptual model, and IsNullable = false
        /// means the column never holds NULL. The setter calls the inherited SetValue with the name
        /// as a string literal. A rename of the property does not update that literal, so keep the
        /// two equal by hand.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JRS_PK { get => _JRS_PK; set => SetValue(ref _JRS_PK, value, "JRS_PK"); }
        /// <summary>
        /// A plain Guid backing field starts as default(Guid), so a new row keeps that value as its
        /// key until the property is assigned.
        /// </summary>
        private Guid _JRS_PK;

        /// <summary>
        /// This required foreign key exists only as a scalar Guid. No navigation property is
        /// declared, so this class never loads the referenced row as an object.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JRS_JobRepPos_FK { get => _JRS_JobRepPos_FK; set => SetValue(ref _JRS_JobRepPos_FK, value, "JRS_JobRepPos_FK"); }
        private Guid _JRS_JobRepPos_FK;

        /// <summary>
        /// Status is a non-nullable int here, while JOBVAR keeps its status as a string. A freshly
        /// constructed row holds 0 until it is set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public int JRS_Status { get => _JRS_Status; set => SetValue(ref _JRS_Status, value, "JRS_Status"); }
        private int _JRS_Status;

        /// <summary>
        /// From here on the columns are nullable, and DB NULL maps to C# null. Date, Deleted and
        /// TimeStamp stay null unless a caller or the store supplies a value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JRS_Date { get => _JRS_Date; set => SetValue(ref _JRS_Date, value, "JRS_Date"); }
        private DateTime? _JRS_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JRS_Editor { get => _JRS_Editor; set => SetValue(ref _JRS_Editor, value, "JRS_Editor"); }
        private string _JRS_Editor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JRS_Memo { get => _JRS_Memo; set => SetValue(ref _JRS_Memo, value, "JRS_Memo"); }
        private string _JRS_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JRS_SortOrder { get => _JRS_SortOrder; set => SetValue(ref _JRS_SortOrder, value, "JRS_SortOrder"); }
        private int? _JRS_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JRS_SysData { get => _JRS_SysData; set => SetValue(ref _JRS_SysData, value, "JRS_SysData"); }
        private decimal? _JRS_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JRS_Deleted { get => _JRS_Deleted; set => SetValue(ref _JRS_Deleted, value, "JRS_Deleted"); }
        private DateTime? _JRS_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JRS_TimeStamp { get => _JRS_TimeStamp; set => SetValue(ref _JRS_TimeStamp, value, "JRS_TimeStamp"); }
        private DateTime? _JRS_TimeStamp;
    }
}
