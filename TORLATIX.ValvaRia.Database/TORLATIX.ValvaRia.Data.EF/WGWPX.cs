// Generated from the WGWPX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>WGWPX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "WGWPX")]
    [Serializable]
    public partial class WGWPX : TrackedEntity
    {
        /// <summary>
        /// This is the key of WGWPX. Its columns carry the WWX_ prefix rather than the class name,
        /// and every string passed to SetValue repeats that WWX_ name, so the prefix has to stay
        /// the same as in the WCMETAModel property names.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid WWX_PK { get => _WWX_PK; set => SetValue(ref _WWX_PK, value, "WWX_PK"); }
        private Guid _WWX_PK;

        /// <summary>
        /// WWX_WorkGroup and WWX_WorkProc are text columns, while WWX_WorkGroup_REF and
        /// WWX_WorkProc_REF below are nullable Guids. Each setter writes only its own backing
        /// field, so nothing in this class keeps a text value and its _REF Guid consistent.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_WorkGroup { get => _WWX_WorkGroup; set => SetValue(ref _WWX_WorkGroup, value, "WWX_WorkGroup"); }
        private string _WWX_WorkGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_WorkProc { get => _WWX_WorkProc; set => SetValue(ref _WWX_WorkProc, value, "WWX_WorkProc"); }
        private string _WWX_WorkProc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_Login { get => _WWX_Login; set => SetValue(ref _WWX_Login, value, "WWX_Login"); }
        private string _WWX_Login;

        /// <summary>
        /// The _REF properties have the same type as WORKGROUP.WG_PK and WORKPROC.WP_PK, made
        /// nullable. No EdmRelationship or navigation property ties them to those entities, so
        /// loading the referenced rows takes a query on those keys.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? WWX_WorkGroup_REF { get => _WWX_WorkGroup_REF; set => SetValue(ref _WWX_WorkGroup_REF, value, "WWX_WorkGroup_REF"); }
        private Guid? _WWX_WorkGroup_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? WWX_WorkProc_REF { get => _WWX_WorkProc_REF; set => SetValue(ref _WWX_WorkProc_REF, value, "WWX_WorkProc_REF"); }
        private Guid? _WWX_WorkProc_REF;

        /// <summary>
        /// The export columns (type, host, folder, user, password) and the message columns repeat
        /// WORKGROUP's WG_Export* and WG_Message* columns in name after the prefix and in type.
        /// Each table holds its own values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_ExportType { get => _WWX_ExportType; set => SetValue(ref _WWX_ExportType, value, "WWX_ExportType"); }
        private string _WWX_ExportType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_ExportHost { get => _WWX_ExportHost; set => SetValue(ref _WWX_ExportHost, value, "WWX_ExportHost"); }
        private string _WWX_ExportHost;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_ExportFolder { get => _WWX_ExportFolder; set => SetValue(ref _WWX_ExportFolder, value, "WWX_ExportFolder"); }
        private string _WWX_ExportFolder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_ExportUser { get => _WWX_ExportUser; set => SetValue(ref _WWX_ExportUser, value, "WWX_ExportUser"); }
        private string _WWX_ExportUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_ExportPassword { get => _WWX_ExportPassword; set => SetValue(ref _WWX_ExportPassword, value, "WWX_ExportPassword"); }
        private string _WWX_ExportPassword;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_MessageType { get => _WWX_MessageType; set => SetValue(ref _WWX_MessageType, value, "WWX_MessageType"); }
        private string _WWX_MessageType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_MessageReceiver { get => _WWX_MessageReceiver; set => SetValue(ref _WWX_MessageReceiver, value, "WWX_MessageReceiver"); }
        private string _WWX_MessageReceiver;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WWX_PlanName { get => _WWX_PlanName; set => SetValue(ref _WWX_PlanName, value, "WWX_PlanName"); }
        private string _WWX_PlanName;

        /// <summary>
        /// WWX_SortOrder is a nullable int, so rows without a value have no position of their own.
        /// Callers that sort by it must choose where those rows go.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WWX_SortOrder { get => _WWX_SortOrder; set => SetValue(ref _WWX_SortOrder, value, "WWX_SortOrder"); }
        private int? _WWX_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? WWX_SysData { get => _WWX_SysData; set => SetValue(ref _WWX_SysData, value, "WWX_SysData"); }
        private decimal? _WWX_SysData;

        /// <summary>
        /// WWX_Deleted and WWX_TimeStamp are nullable DateTime properties with the same setter
        /// pattern. No code in this class assigns them, so callers that mark or stamp a row have to
        /// set them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? WWX_Deleted { get => _WWX_Deleted; set => SetValue(ref _WWX_Deleted, value, "WWX_Deleted"); }
        private DateTime? _WWX_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? WWX_TimeStamp { get => _WWX_TimeStamp; set => SetValue(ref _WWX_TimeStamp, value, "WWX_TimeStamp"); }
        private DateTime? _WWX_TimeStamp;
    }
}
