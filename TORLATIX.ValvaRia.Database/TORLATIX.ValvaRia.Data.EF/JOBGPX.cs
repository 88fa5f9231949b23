// Generated from the JOBGPX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBGPX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBGPX")]
    [Serializable]
    public partial class JOBGPX : TrackedEntity
    {
        /// <summary>
        /// JGPX_PK is the only property in this class marked EntityKeyProperty = true, so Entity
        /// Framework identifies each JOBGPX row by this Guid; it is non-nullable, and an instance
        /// whose key is never assigned keeps Guid.Empty.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JGPX_PK { get => _JGPX_PK; set => SetValue(ref _JGPX_PK, value, "JGPX_PK"); }
        /// <summary>
        /// The getter reads this field directly, while the setter passes it by ref to SetValue with
        /// the column name as a string literal; that literal is not produced by nameof, so renaming
        /// a property means updating the string by hand.
        /// </summary>
        private Guid _JGPX_PK;

        /// <summary>
        /// JGPX_Job_FK is a non-nullable Guid outside the key, so every row holds a value here,
        /// Guid.Empty if the setter was never called.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JGPX_Job_FK { get => _JGPX_Job_FK; set => SetValue(ref _JGPX_Job_FK, value, "JGPX_Job_FK"); }
        private Guid _JGPX_Job_FK;

        /// <summary>
        /// String columns are reference types with IsNullable = true, so null is a valid value for
        /// them as well as the empty string, and the two remain distinct.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_WorkGroup { get => _JGPX_WorkGroup; set => SetValue(ref _JGPX_WorkGroup, value, "JGPX_WorkGroup"); }
        private string _JGPX_WorkGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_WorkProc { get => _JGPX_WorkProc; set => SetValue(ref _JGPX_WorkProc, value, "JGPX_WorkProc"); }
        private string _JGPX_WorkProc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_Login { get => _JGPX_Login; set => SetValue(ref _JGPX_Login, value, "JGPX_Login"); }
        private string _JGPX_Login;

        /// <summary>
        /// The _REF columns are Guid? rather than Guid, so unlike JGPX_Job_FK they can hold null
        /// instead of defaulting to Guid.Empty.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JGPX_WorkGroup_REF { get => _JGPX_WorkGroup_REF; set => SetValue(ref _JGPX_WorkGroup_REF, value, "JGPX_WorkGroup_REF"); }
        private Guid? _JGPX_WorkGroup_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JGPX_WorkProc_REF { get => _JGPX_WorkProc_REF; set => SetValue(ref _JGPX_WorkProc_REF, value, "JGPX_WorkProc_REF"); }
        private Guid? _JGPX_WorkProc_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JGPX_Position_REF { get => _JGPX_Position_REF; set => SetValue(ref _JGPX_Position_REF, value, "JGPX_Position_REF"); }
        private Guid? _JGPX_Position_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JGPX_Report_REF { get => _JGPX_Report_REF; set => SetValue(ref _JGPX_Report_REF, value, "JGPX_Report_REF"); }
        private Guid? _JGPX_Report_REF;

        /// <summary>
        /// The export settings (type, host, folder, user, password) are separate nullable string
        /// columns; this class does not check them against each other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_ExportType { get => _JGPX_ExportType; set => SetValue(ref _JGPX_ExportType, value, "JGPX_ExportType"); }
        private string _JGPX_ExportType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_ExportHost { get => _JGPX_ExportHost; set => SetValue(ref _JGPX_ExportHost, value, "JGPX_ExportHost"); }
        private string _JGPX_ExportHost;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_ExportFolder { get => _JGPX_ExportFolder; set => SetValue(ref _JGPX_ExportFolder, value, "JGPX_ExportFolder"); }
        private string _JGPX_ExportFolder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_ExportUser { get => _JGPX_ExportUser; set => SetValue(ref _JGPX_ExportUser, value, "JGPX_ExportUser"); }
        private string _JGPX_ExportUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_ExportPassword { get => _JGPX_ExportPassword; set => SetValue(ref _JGPX_ExportPassword, value, "JGPX_ExportPassword"); }
        private string _JGPX_ExportPassword;

        /// <summary>
        /// The message columns follow the same nullable string pattern as the export settings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_MessageType { get => _JGPX_MessageType; set => SetValue(ref _JGPX_MessageType, value, "JGPX_MessageType"); }
        private string _JGPX_MessageType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_MessageReceiver { get => _JGPX_MessageReceiver; set => SetValue(ref _JGPX_MessageReceiver, value, "JGPX_MessageReceiver"); }
        private string _JGPX_MessageReceiver;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JGPX_PlanName { get => _JGPX_PlanName; set => SetValue(ref _JGPX_PlanName, value, "JGPX_PlanName"); }
        private string _JGPX_PlanName;

        /// <summary>
        /// JGPX_SortOrder is int?, so null and 0 are different values; code that sorts by it has to
        /// decide where null rows go.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JGPX_SortOrder { get => _JGPX_SortOrder; set => SetValue(ref _JGPX_SortOrder, value, "JGPX_SortOrder"); }
        private int? _JGPX_SortOrder;

        /// <summary>
        /// JGPX_SysData is decimal?; this class sets no precision, scale or range on it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JGPX_SysData { get => _JGPX_SysData; set => SetValue(ref _JGPX_SysData, value, "JGPX_SysData"); }
        private decimal? _JGPX_SysData;

        /// <summary>
        /// JGPX_Deleted is a nullable DateTime: each row holds either null or a date and time, and
        /// this class has no other deletion field.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JGPX_Deleted { get => _JGPX_Deleted; set => SetValue(ref _JGPX_Deleted, value, "JGPX_Deleted"); }
        private DateTime? _JGPX_Deleted;

        /// <summary>
        /// JGPX_TimeStamp is a nullable DateTime with the same attribute and SetValue setter as
        /// every other column here, and no concurrency attribute.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JGPX_TimeStamp { get => _JGPX_TimeStamp; set => SetValue(ref _JGPX_TimeStamp, value, "JGPX_TimeStamp"); }
        private DateTime? _JGPX_TimeStamp;
    }
}
