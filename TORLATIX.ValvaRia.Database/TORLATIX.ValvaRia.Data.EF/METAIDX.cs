// Generated from the METAIDX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>METAIDX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "METAIDX")]
    [Serializable]
    public partial class METAIDX : TrackedEntity
    {
        /// <summary>
        /// Entity key of METAIDX, a non-nullable Guid. EdmScalarProperty sets no separate name
        /// here, so the link to the WCMETAModel property rests on this CLR property name. Renaming
        /// it would break that mapping and would also leave the "MI_PK" literal in the setter
        /// unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MI_PK { get => _MI_PK; set => SetValue(ref _MI_PK, value, "MI_PK"); }
        /// <summary>
        /// This private field, like every other here, is what [Serializable] captures by name, so
        /// field renames change the serialized shape.
        /// </summary>
        private Guid _MI_PK;

        /// <summary>
        /// First of nine separate string properties, MI_ObjectIdx1 to MI_ObjectIdx9. They are not
        /// an array, so code that walks them by number has to list each property, or build the name
        /// and look it up.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx1 { get => _MI_ObjectIdx1; set => SetValue(ref _MI_ObjectIdx1, value, "MI_ObjectIdx1"); }
        private string _MI_ObjectIdx1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx2 { get => _MI_ObjectIdx2; set => SetValue(ref _MI_ObjectIdx2, value, "MI_ObjectIdx2"); }
        private string _MI_ObjectIdx2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx3 { get => _MI_ObjectIdx3; set => SetValue(ref _MI_ObjectIdx3, value, "MI_ObjectIdx3"); }
        private string _MI_ObjectIdx3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx4 { get => _MI_ObjectIdx4; set => SetValue(ref _MI_ObjectIdx4, value, "MI_ObjectIdx4"); }
        private string _MI_ObjectIdx4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx5 { get => _MI_ObjectIdx5; set => SetValue(ref _MI_ObjectIdx5, value, "MI_ObjectIdx5"); }
        private string _MI_ObjectIdx5;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx6 { get => _MI_ObjectIdx6; set => SetValue(ref _MI_ObjectIdx6, value, "MI_ObjectIdx6"); }
        private string _MI_ObjectIdx6;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx7 { get => _MI_ObjectIdx7; set => SetValue(ref _MI_ObjectIdx7, value, "MI_ObjectIdx7"); }
        private string _MI_ObjectIdx7;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx8 { get => _MI_ObjectIdx8; set => SetValue(ref _MI_ObjectIdx8, value, "MI_ObjectIdx8"); }
        private string _MI_ObjectIdx8;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx9 { get => _MI_ObjectIdx9; set => SetValue(ref _MI_ObjectIdx9, value, "MI_ObjectIdx9"); }
        private string _MI_ObjectIdx9;

        /// <summary>
        /// After the numbered strings, the letter suffixes change type. In this group, A is
        /// DateTime?, B is int?, C and D are decimal?, and M is string again. The same letter
        /// carries other types in the other groups, so copying by suffix letter needs checking.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_ObjectIdxA { get => _MI_ObjectIdxA; set => SetValue(ref _MI_ObjectIdxA, value, "MI_ObjectIdxA"); }
        private DateTime? _MI_ObjectIdxA;

        /// <summary>
        /// MI_ObjectIdxB is int?, so assigning a decimal? such as MI_ObjectIdxC requires an
        /// explicit cast that drops the fraction. For example, 12.7m cast to int gives 12.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MI_ObjectIdxB { get => _MI_ObjectIdxB; set => SetValue(ref _MI_ObjectIdxB, value, "MI_ObjectIdxB"); }
        private int? _MI_ObjectIdxB;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_ObjectIdxC { get => _MI_ObjectIdxC; set => SetValue(ref _MI_ObjectIdxC, value, "MI_ObjectIdxC"); }
        private decimal? _MI_ObjectIdxC;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_ObjectIdxD { get => _MI_ObjectIdxD; set => SetValue(ref _MI_ObjectIdxD, value, "MI_ObjectIdxD"); }
        private decimal? _MI_ObjectIdxD;

        /// <summary>
        /// The M suffix is string in every group in this class: Object, Insp, Obs and JobPos.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdxM { get => _MI_ObjectIdxM; set => SetValue(ref _MI_ObjectIdxM, value, "MI_ObjectIdxM"); }
        private string _MI_ObjectIdxM;

        /// <summary>
        /// The group ends with two independent Guid? references, MI_ObjectTableDir_REF and
        /// MI_Object_REF. Either can be null while the other is set, and nothing in this class
        /// checks them against other rows.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_ObjectTableDir_REF { get => _MI_ObjectTableDir_REF; set => SetValue(ref _MI_ObjectTableDir_REF, value, "MI_ObjectTableDir_REF"); }
        private Guid? _MI_ObjectTableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_Object_REF { get => _MI_Object_REF; set => SetValue(ref _MI_Object_REF, value, "MI_Object_REF"); }
        private Guid? _MI_Object_REF;

        /// <summary>
        /// The Insp group repeats the Object group's nine string properties, MI_InspIdx1 to
        /// MI_InspIdx9, with identical types.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx1 { get => _MI_InspIdx1; set => SetValue(ref _MI_InspIdx1, value, "MI_InspIdx1"); }
        private string _MI_InspIdx1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx2 { get => _MI_InspIdx2; set => SetValue(ref _MI_InspIdx2, value, "MI_InspIdx2"); }
        private string _MI_InspIdx2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx3 { get => _MI_InspIdx3; set => SetValue(ref _MI_InspIdx3, value, "MI_InspIdx3"); }
        private string _MI_InspIdx3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx4 { get => _MI_InspIdx4; set => SetValue(ref _MI_InspIdx4, value, "MI_InspIdx4"); }
        private string _MI_InspIdx4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx5 { get => _MI_InspIdx5; set => SetValue(ref _MI_InspIdx5, value, "MI_InspIdx5"); }
        private string _MI_InspIdx5;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx6 { get => _MI_InspIdx6; set => SetValue(ref _MI_InspIdx6, value, "MI_InspIdx6"); }
        private string _MI_InspIdx6;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx7 { get => _MI_InspIdx7; set => SetValue(ref _MI_InspIdx7, value, "MI_InspIdx7"); }
        private string _MI_InspIdx7;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx8 { get => _MI_InspIdx8; set => SetValue(ref _MI_InspIdx8, value, "MI_InspIdx8"); }
        private string _MI_InspIdx8;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx9 { get => _MI_InspIdx9; set => SetValue(ref _MI_InspIdx9, value, "MI_InspIdx9"); }
        private string _MI_InspIdx9;

        /// <summary>
        /// In the Insp group, both A and B are DateTime?, so C is the int? and D the decimal?, each
        /// shifted one letter from the Object group. For example, an int? from MI_ObjectIdxB cannot
        /// be assigned to MI_InspIdxB without a compile error, because that property is DateTime?.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_InspIdxA { get => _MI_InspIdxA; set => SetValue(ref _MI_InspIdxA, value, "MI_InspIdxA"); }
        private DateTime? _MI_InspIdxA;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_InspIdxB { get => _MI_InspIdxB; set => SetValue(ref _MI_InspIdxB, value, "MI_InspIdxB"); }
        private DateTime? _MI_InspIdxB;

        /// <summary>
        /// MI_InspIdxC is the group's only int? property, and MI_InspIdxD its only decimal?.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MI_InspIdxC { get => _MI_InspIdxC; set => SetValue(ref _MI_InspIdxC, value, "MI_InspIdxC"); }
        private int? _MI_InspIdxC;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_InspIdxD { get => _MI_InspIdxD; set => SetValue(ref _MI_InspIdxD, value, "MI_InspIdxD"); }
        private decimal? _MI_InspIdxD;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdxM { get => _MI_InspIdxM; set => SetValue(ref _MI_InspIdxM, value, "MI_InspIdxM"); }
        private string _MI_InspIdxM;

        /// <summary>
        /// Same pattern of two nullable Guid references as the Object group, MI_InspTableDir_REF
        /// and MI_Insp_REF, each settable on its own.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_InspTableDir_REF { get => _MI_InspTableDir_REF; set => SetValue(ref _MI_InspTableDir_REF, value, "MI_InspTableDir_REF"); }
        private Guid? _MI_InspTableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_Insp_REF { get => _MI_Insp_REF; set => SetValue(ref _MI_Insp_REF, value, "MI_Insp_REF"); }
        private Guid? _MI_Insp_REF;

        /// <summary>
        /// The Obs group has only five numbered strings, MI_ObsIdx1 to MI_ObsIdx5, not nine. Code
        /// shared across groups must stop at 5 here, since no MI_ObsIdx6 property exists.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObsIdx1 { get => _MI_ObsIdx1; set => SetValue(ref _MI_ObsIdx1, value, "MI_ObsIdx1"); }
        private string _MI_ObsIdx1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObsIdx2 { get => _MI_ObsIdx2; set => SetValue(ref _MI_ObsIdx2, value, "MI_ObsIdx2"); }
        private string _MI_ObsIdx2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObsIdx3 { get => _MI_ObsIdx3; set => SetValue(ref _MI_ObsIdx3, value, "MI_ObsIdx3"); }
        private string _MI_ObsIdx3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObsIdx4 { get => _MI_ObsIdx4; set => SetValue(ref _MI_ObsIdx4, value, "MI_ObsIdx4"); }
        private string _MI_ObsIdx4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObsIdx5 { get => _MI_ObsIdx5; set => SetValue(ref _MI_ObsIdx5, value, "MI_ObsIdx5"); }
        private string _MI_ObsIdx5;

        /// <summary>
        /// Obs letters start with int? at A, followed by three decimal? properties B, C and D. The
        /// group has no DateTime? index property, unlike Object, Insp and JobPos.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MI_ObsIdxA { get => _MI_ObsIdxA; set => SetValue(ref _MI_ObsIdxA, value, "MI_ObsIdxA"); }
        private int? _MI_ObsIdxA;

        /// <summary>
        /// decimal? holds up to 28–29 significant digits. A double needs an explicit cast to be
        /// stored, for example (decimal)0.1 gives 0.1m.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_ObsIdxB { get => _MI_ObsIdxB; set => SetValue(ref _MI_ObsIdxB, value, "MI_ObsIdxB"); }
        private decimal? _MI_ObsIdxB;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_ObsIdxC { get => _MI_ObsIdxC; set => SetValue(ref _MI_ObsIdxC, value, "MI_ObsIdxC"); }
        private decimal? _MI_ObsIdxC;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_ObsIdxD { get => _MI_ObsIdxD; set => SetValue(ref _MI_ObsIdxD, value, "MI_ObsIdxD"); }
        private decimal? _MI_ObsIdxD;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObsIdxM { get => _MI_ObsIdxM; set => SetValue(ref _MI_ObsIdxM, value, "MI_ObsIdxM"); }
        private string _MI_ObsIdxM;

        /// <summary>
        /// Two Guid? references close the Obs group, matching the Object and Insp groups.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_ObsTableDir_REF { get => _MI_ObsTableDir_REF; set => SetValue(ref _MI_ObsTableDir_REF, value, "MI_ObsTableDir_REF"); }
        private Guid? _MI_ObsTableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_Obs_REF { get => _MI_Obs_REF; set => SetValue(ref _MI_Obs_REF, value, "MI_Obs_REF"); }
        private Guid? _MI_Obs_REF;

        /// <summary>
        /// MI_ProjDir_REF and MI_Project_REF are the project pair of nullable Guid references. They
        /// follow the same TableDir-then-row naming shape seen in the index groups above.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_ProjDir_REF { get => _MI_ProjDir_REF; set => SetValue(ref _MI_ProjDir_REF, value, "MI_ProjDir_REF"); }
        private Guid? _MI_ProjDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_Project_REF { get => _MI_Project_REF; set => SetValue(ref _MI_Project_REF, value, "MI_Project_REF"); }
        private Guid? _MI_Project_REF;

        /// <summary>
        /// MI_ProjectVersion is held as a string, so comparing two versions compares text. For
        /// example, "10" sorts before "9" under ordinal string comparison.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ProjectVersion { get => _MI_ProjectVersion; set => SetValue(ref _MI_ProjectVersion, value, "MI_ProjectVersion"); }
        private string _MI_ProjectVersion;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ProjectType { get => _MI_ProjectType; set => SetValue(ref _MI_ProjectType, value, "MI_ProjectType"); }
        private string _MI_ProjectType;

        /// <summary>
        /// MI_ProjectUsage and MI_ProjectStatus are long?, 64-bit, with a maximum of
        /// 9223372036854775807. Narrowing to int needs a cast, and in an unchecked context
        /// (long)3000000000 cast to int wraps to -1294967296.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? MI_ProjectUsage { get => _MI_ProjectUsage; set => SetValue(ref _MI_ProjectUsage, value, "MI_ProjectUsage"); }
        private long? _MI_ProjectUsage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? MI_ProjectStatus { get => _MI_ProjectStatus; set => SetValue(ref _MI_ProjectStatus, value, "MI_ProjectStatus"); }
        private long? _MI_ProjectStatus;

        /// <summary>
        /// MI_DatabaseKey and MI_DatabaseType are plain strings, and MI_Authentication below is
        /// int? rather than an enum. None of these three has named values or validation in this
        /// class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_DatabaseKey { get => _MI_DatabaseKey; set => SetValue(ref _MI_DatabaseKey, value, "MI_DatabaseKey"); }
        private string _MI_DatabaseKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_DatabaseType { get => _MI_DatabaseType; set => SetValue(ref _MI_DatabaseType, value, "MI_DatabaseType"); }
        private string _MI_DatabaseType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MI_Authentication { get => _MI_Authentication; set => SetValue(ref _MI_Authentication, value, "MI_Authentication"); }
        private int? _MI_Authentication;

        /// <summary>
        /// MI_ServerOrPath and MI_Port are both strings, so a port such as "1433" is stored as
        /// text. Nothing here parses it or checks its range.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ServerOrPath { get => _MI_ServerOrPath; set => SetValue(ref _MI_ServerOrPath, value, "MI_ServerOrPath"); }
        private string _MI_ServerOrPath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_Port { get => _MI_Port; set => SetValue(ref _MI_Port, value, "MI_Port"); }
        private string _MI_Port;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_Service { get => _MI_Service; set => SetValue(ref _MI_Service, value, "MI_Service"); }
        private string _MI_Service;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_Database { get => _MI_Database; set => SetValue(ref _MI_Database, value, "MI_Database"); }
        private string _MI_Database;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_DatabaseOption { get => _MI_DatabaseOption; set => SetValue(ref _MI_DatabaseOption, value, "MI_DatabaseOption"); }
        private string _MI_DatabaseOption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_User { get => _MI_User; set => SetValue(ref _MI_User, value, "MI_User"); }
        private string _MI_User;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_Password { get => _MI_Password; set => SetValue(ref _MI_Password, value, "MI_Password"); }
        private string _MI_Password;

        /// <summary>
        /// bool? with null kept apart from false. Code testing MI_Encrypted == true treats null the
        /// same as false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? MI_Encrypted { get => _MI_Encrypted; set => SetValue(ref _MI_Encrypted, value, "MI_Encrypted"); }
        private bool? _MI_Encrypted;

        /// <summary>
        /// MI_HostDir_REF is another nullable Guid reference, with no navigation property declared
        /// next to it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_HostDir_REF { get => _MI_HostDir_REF; set => SetValue(ref _MI_HostDir_REF, value, "MI_HostDir_REF"); }
        private Guid? _MI_HostDir_REF;

        /// <summary>
        /// MI_Control is long? like the project usage and status columns, so the same narrowing
        /// concern applies when it is copied into an int.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? MI_Control { get => _MI_Control; set => SetValue(ref _MI_Control, value, "MI_Control"); }
        private long? _MI_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_FromSource { get => _MI_FromSource; set => SetValue(ref _MI_FromSource, value, "MI_FromSource"); }
        private string _MI_FromSource;

        /// <summary>
        /// MI_IndexCreated and MI_IndexUpdated are separate DateTime? values. Nothing here requires
        /// one to be set before the other or keeps them in order.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_IndexCreated { get => _MI_IndexCreated; set => SetValue(ref _MI_IndexCreated, value, "MI_IndexCreated"); }
        private DateTime? _MI_IndexCreated;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_IndexUpdated { get => _MI_IndexUpdated; set => SetValue(ref _MI_IndexUpdated, value, "MI_IndexUpdated"); }
        private DateTime? _MI_IndexUpdated;

        /// <summary>
        /// MI_IndexActiv and MI_OnReIndex are both bool?, so each can be true, false or null
        /// independently of the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? MI_IndexActiv { get => _MI_IndexActiv; set => SetValue(ref _MI_IndexActiv, value, "MI_IndexActiv"); }
        private bool? _MI_IndexActiv;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? MI_OnReIndex { get => _MI_OnReIndex; set => SetValue(ref _MI_OnReIndex, value, "MI_OnReIndex"); }
        private bool? _MI_OnReIndex;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_UpdatedBy { get => _MI_UpdatedBy; set => SetValue(ref _MI_UpdatedBy, value, "MI_UpdatedBy"); }
        private string _MI_UpdatedBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_FromWorkstation { get => _MI_FromWorkstation; set => SetValue(ref _MI_FromWorkstation, value, "MI_FromWorkstation"); }
        private string _MI_FromWorkstation;

        /// <summary>
        /// Unlike every other _REF property in this class, which are all Guid?, MI_Foreign_REF is a
        /// string. A Guid has to be converted with ToString() to store it here, and read back with
        /// Guid.Parse or Guid.TryParse.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_Foreign_REF { get => _MI_Foreign_REF; set => SetValue(ref _MI_Foreign_REF, value, "MI_Foreign_REF"); }
        private string _MI_Foreign_REF;

        /// <summary>
        /// MI_SortOrder, MI_SysData, MI_Deleted and MI_TimeStamp match the trailing columns of
        /// METACOL and METALOG in type. Here they sit mid-class with the JobPos columns after them,
        /// and since mapping matches by property name, declaration order does not affect it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MI_SortOrder { get => _MI_SortOrder; set => SetValue(ref _MI_SortOrder, value, "MI_SortOrder"); }
        private int? _MI_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_SysData { get => _MI_SysData; set => SetValue(ref _MI_SysData, value, "MI_SysData"); }
        private decimal? _MI_SysData;

        /// <summary>
        /// MI_Deleted is DateTime?, so it holds a point in time or null, not a flag. Tests for it
        /// use HasValue or a null check rather than == true.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_Deleted { get => _MI_Deleted; set => SetValue(ref _MI_Deleted, value, "MI_Deleted"); }
        private DateTime? _MI_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_TimeStamp { get => _MI_TimeStamp; set => SetValue(ref _MI_TimeStamp, value, "MI_TimeStamp"); }
        private DateTime? _MI_TimeStamp;

        /// <summary>
        /// The JobPos group, like Obs, has five numbered strings, MI_JobPosIdx1 to MI_JobPosIdx5.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_JobPosIdx1 { get => _MI_JobPosIdx1; set => SetValue(ref _MI_JobPosIdx1, value, "MI_JobPosIdx1"); }
        private string _MI_JobPosIdx1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_JobPosIdx2 { get => _MI_JobPosIdx2; set => SetValue(ref _MI_JobPosIdx2, value, "MI_JobPosIdx2"); }
        private string _MI_JobPosIdx2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_JobPosIdx3 { get => _MI_JobPosIdx3; set => SetValue(ref _MI_JobPosIdx3, value, "MI_JobPosIdx3"); }
        private string _MI_JobPosIdx3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_JobPosIdx4 { get => _MI_JobPosIdx4; set => SetValue(ref _MI_JobPosIdx4, value, "MI_JobPosIdx4"); }
        private string _MI_JobPosIdx4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_JobPosIdx5 { get => _MI_JobPosIdx5; set => SetValue(ref _MI_JobPosIdx5, value, "MI_JobPosIdx5"); }
        private string _MI_JobPosIdx5;

        /// <summary>
        /// MI_JobPosIdxA is the group's only int?. It is followed by eleven decimal? properties
        /// from B through L, the longest decimal run in the class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MI_JobPosIdxA { get => _MI_JobPosIdxA; set => SetValue(ref _MI_JobPosIdxA, value, "MI_JobPosIdxA"); }
        private int? _MI_JobPosIdxA;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxB { get => _MI_JobPosIdxB; set => SetValue(ref _MI_JobPosIdxB, value, "MI_JobPosIdxB"); }
        private decimal? _MI_JobPosIdxB;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxC { get => _MI_JobPosIdxC; set => SetValue(ref _MI_JobPosIdxC, value, "MI_JobPosIdxC"); }
        private decimal? _MI_JobPosIdxC;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxD { get => _MI_JobPosIdxD; set => SetValue(ref _MI_JobPosIdxD, value, "MI_JobPosIdxD"); }
        private decimal? _MI_JobPosIdxD;

        /// <summary>
        /// The decimal run continues through MI_JobPosIdxL. Code that loops over the letters by
        /// name must cover B to L and skip neither A nor M.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxE { get => _MI_JobPosIdxE; set => SetValue(ref _MI_JobPosIdxE, value, "MI_JobPosIdxE"); }
        private decimal? _MI_JobPosIdxE;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxF { get => _MI_JobPosIdxF; set => SetValue(ref _MI_JobPosIdxF, value, "MI_JobPosIdxF"); }
        private decimal? _MI_JobPosIdxF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxG { get => _MI_JobPosIdxG; set => SetValue(ref _MI_JobPosIdxG, value, "MI_JobPosIdxG"); }
        private decimal? _MI_JobPosIdxG;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxH { get => _MI_JobPosIdxH; set => SetValue(ref _MI_JobPosIdxH, value, "MI_JobPosIdxH"); }
        private decimal? _MI_JobPosIdxH;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxI { get => _MI_JobPosIdxI; set => SetValue(ref _MI_JobPosIdxI, value, "MI_JobPosIdxI"); }
        private decimal? _MI_JobPosIdxI;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxJ { get => _MI_JobPosIdxJ; set => SetValue(ref _MI_JobPosIdxJ, value, "MI_JobPosIdxJ"); }
        private decimal? _MI_JobPosIdxJ;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxK { get => _MI_JobPosIdxK; set => SetValue(ref _MI_JobPosIdxK, value, "MI_JobPosIdxK"); }
        private decimal? _MI_JobPosIdxK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxL { get => _MI_JobPosIdxL; set => SetValue(ref _MI_JobPosIdxL, value, "MI_JobPosIdxL"); }
        private decimal? _MI_JobPosIdxL;

        /// <summary>
        /// M is a string here as in the other groups, and it separates the numeric run from the
        /// reference and date properties below.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_JobPosIdxM { get => _MI_JobPosIdxM; set => SetValue(ref _MI_JobPosIdxM, value, "MI_JobPosIdxM"); }
        private string _MI_JobPosIdxM;

        /// <summary>
        /// JobPos carries three Guid? references, MI_JobPosTableDir_REF, MI_JobPos_REF and
        /// MI_JobVar_REF, one more than the Object, Insp and Obs groups.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_JobPosTableDir_REF { get => _MI_JobPosTableDir_REF; set => SetValue(ref _MI_JobPosTableDir_REF, value, "MI_JobPosTableDir_REF"); }
        private Guid? _MI_JobPosTableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_JobPos_REF { get => _MI_JobPos_REF; set => SetValue(ref _MI_JobPos_REF, value, "MI_JobPos_REF"); }
        private Guid? _MI_JobPos_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_JobVar_REF { get => _MI_JobVar_REF; set => SetValue(ref _MI_JobVar_REF, value, "MI_JobVar_REF"); }
        private Guid? _MI_JobVar_REF;

        /// <summary>
        /// JobPos keeps its dates at the end under X, Y and Z, all DateTime?, rather than at A or B
        /// as in the Object and Insp groups. Letter-based copying between groups cannot assume
        /// dates come first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_JobPosIdxX { get => _MI_JobPosIdxX; set => SetValue(ref _MI_JobPosIdxX, value, "MI_JobPosIdxX"); }
        private DateTime? _MI_JobPosIdxX;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_JobPosIdxY { get => _MI_JobPosIdxY; set => SetValue(ref _MI_JobPosIdxY, value, "MI_JobPosIdxY"); }
        private DateTime? _MI_JobPosIdxY;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_JobPosIdxZ { get => _MI_JobPosIdxZ; set => SetValue(ref _MI_JobPosIdxZ, value, "MI_JobPosIdxZ"); }
        private DateTime? _MI_JobPosIdxZ;
    }
}
