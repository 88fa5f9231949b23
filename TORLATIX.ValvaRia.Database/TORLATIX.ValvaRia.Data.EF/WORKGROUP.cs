// Generated from the WORKGROUP table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>WORKGROUP row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "WORKGROUP")]
    [Serializable]
    public partial class WORKGROUP : TrackedEntity
    {
        /// <summary>
        /// This is the key of WORKGROUP. WGEQX_WorkGroup_FK and WGOPX_WorkGroup_FK hold Guids of
        /// the same type, and attribute-based loading matches this property to the WCMETAModel
        /// WORKGROUP entity by its name WG_PK.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid WG_PK { get => _WG_PK; set => SetValue(ref _WG_PK, value, "WG_PK"); }
        private Guid _WG_PK;

        /// <summary>
        /// WG_Key, WG_Type and WG_Number are nullable strings. WG_Number is text, unlike WP_Number
        /// in WORKPROC, which is a long?. Comparing or ordering it therefore follows string rules:
        /// in ordinal order "10" sorts before "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_Key { get => _WG_Key; set => SetValue(ref _WG_Key, value, "WG_Key"); }
        private string _WG_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_Type { get => _WG_Type; set => SetValue(ref _WG_Type, value, "WG_Type"); }
        private string _WG_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_Number { get => _WG_Number; set => SetValue(ref _WG_Number, value, "WG_Number"); }
        private string _WG_Number;

        /// <summary>
        /// The literal passed to SetValue matches the property name exactly, as EF's name matching
        /// against the model requires.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_Responsibe { get => _WG_Responsibe; set => SetValue(ref _WG_Responsibe, value, "WG_Responsibe"); }
        private string _WG_Responsibe;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_Description { get => _WG_Description; set => SetValue(ref _WG_Description, value, "WG_Description"); }
        private string _WG_Description;

        /// <summary>
        /// WG_NoOfOperators and WG_NoOfEquipments are nullable ints stored in the row. Nothing in
        /// this class counts WGOPX or WGEQX rows, so these numbers change only when they are
        /// assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WG_NoOfOperators { get => _WG_NoOfOperators; set => SetValue(ref _WG_NoOfOperators, value, "WG_NoOfOperators"); }
        private int? _WG_NoOfOperators;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WG_NoOfEquipments { get => _WG_NoOfEquipments; set => SetValue(ref _WG_NoOfEquipments, value, "WG_NoOfEquipments"); }
        private int? _WG_NoOfEquipments;

        /// <summary>
        /// WG_Equipment_REF and WG_Operator_REF are single nullable Guids. They are separate from
        /// the WGEQX and WGOPX rows, each of which holds a work group Guid beside an equipment or
        /// operator Guid.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? WG_Equipment_REF { get => _WG_Equipment_REF; set => SetValue(ref _WG_Equipment_REF, value, "WG_Equipment_REF"); }
        private Guid? _WG_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? WG_Operator_REF { get => _WG_Operator_REF; set => SetValue(ref _WG_Operator_REF, value, "WG_Operator_REF"); }
        private Guid? _WG_Operator_REF;

        /// <summary>
        /// The five WG_Export* columns and the two WG_Message* columns have the same names after
        /// the prefix, and the same types, as the WWX_ columns of WGWPX.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_ExportType { get => _WG_ExportType; set => SetValue(ref _WG_ExportType, value, "WG_ExportType"); }
        private string _WG_ExportType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_ExportHost { get => _WG_ExportHost; set => SetValue(ref _WG_ExportHost, value, "WG_ExportHost"); }
        private string _WG_ExportHost;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_ExportFolder { get => _WG_ExportFolder; set => SetValue(ref _WG_ExportFolder, value, "WG_ExportFolder"); }
        private string _WG_ExportFolder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_ExportUser { get => _WG_ExportUser; set => SetValue(ref _WG_ExportUser, value, "WG_ExportUser"); }
        private string _WG_ExportUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_ExportPassword { get => _WG_ExportPassword; set => SetValue(ref _WG_ExportPassword, value, "WG_ExportPassword"); }
        private string _WG_ExportPassword;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_MessageType { get => _WG_MessageType; set => SetValue(ref _WG_MessageType, value, "WG_MessageType"); }
        private string _WG_MessageType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_MessageReceiver { get => _WG_MessageReceiver; set => SetValue(ref _WG_MessageReceiver, value, "WG_MessageReceiver"); }
        private string _WG_MessageReceiver;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WG_PlanName { get => _WG_PlanName; set => SetValue(ref _WG_PlanName, value, "WG_PlanName"); }
        private string _WG_PlanName;

        /// <summary>
        /// WG_SortOrder is a nullable int, as the SortOrder of the other four meta tables shown is.
        /// WG_SysData is a nullable decimal, as in WGOPX, WGWPX and WORKPROC.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WG_SortOrder { get => _WG_SortOrder; set => SetValue(ref _WG_SortOrder, value, "WG_SortOrder"); }
        private int? _WG_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? WG_SysData { get => _WG_SysData; set => SetValue(ref _WG_SysData, value, "WG_SysData"); }
        private decimal? _WG_SysData;

        /// <summary>
        /// WG_Deleted and WG_TimeStamp close the column list. Like every nullable property here,
        /// they are null on a new instance until assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? WG_Deleted { get => _WG_Deleted; set => SetValue(ref _WG_Deleted, value, "WG_Deleted"); }
        /// <summary>
        /// The class is [Serializable], so binary serialization writes its private backing fields
        /// such as _WG_Deleted. Renaming a field changes the serialized form even when the property
        /// keeps its name.
        /// </summary>
        private DateTime? _WG_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? WG_TimeStamp { get => _WG_TimeStamp; set => SetValue(ref _WG_TimeStamp, value, "WG_TimeStamp"); }
        private DateTime? _WG_TimeStamp;
    }
}
