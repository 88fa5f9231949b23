// Generated from the PROJECT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PROJECT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "PROJECT")]
    [Serializable]
    public partial class PROJECT : TrackedEntity
    {
        /// <summary>
        /// PRJ_PK is the entity key and the only non-nullable column; the PrimaryKey property
        /// returns it, so changing its type or name changes PrimaryKey too.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PRJ_PK { get => _PRJ_PK; set => SetValue(ref _PRJ_PK, value, "PRJ_PK"); }
        /// <summary>
        /// Like every backing field here, it is written only through the ref parameter of the
        /// inherited SetValue, and binary serialization of this [Serializable] class stores it
        /// under the name _PRJ_PK.
        /// </summary>
        private Guid _PRJ_PK;

        /// <summary>
        /// Despite its name, PRJ_Key is not the entity key: EntityKeyProperty is false and it is a
        /// nullable string, and nothing in its attribute makes it unique or required.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Key { get => _PRJ_Key; set => SetValue(ref _PRJ_Key, value, "PRJ_Key"); }
        private string _PRJ_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Type { get => _PRJ_Type; set => SetValue(ref _PRJ_Type, value, "PRJ_Type"); }
        private string _PRJ_Type;

        /// <summary>
        /// PRJ_ID is a string, while PRJ_MetaWorkstation_ID and PRJ_MediaWorkstation_ID are Guid?,
        /// so columns ending in ID do not share one type.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_ID { get => _PRJ_ID; set => SetValue(ref _PRJ_ID, value, "PRJ_ID"); }
        private string _PRJ_ID;

        /// <summary>
        /// PRJ_Number is text, so leading zeros survive ("007" stays "007") and ordering is
        /// textual: ordinally "12" comes before "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Number { get => _PRJ_Number; set => SetValue(ref _PRJ_Number, value, "PRJ_Number"); }
        private string _PRJ_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_OfficeId { get => _PRJ_OfficeId; set => SetValue(ref _PRJ_OfficeId, value, "PRJ_OfficeId"); }
        private string _PRJ_OfficeId;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Owner { get => _PRJ_Owner; set => SetValue(ref _PRJ_Owner, value, "PRJ_Owner"); }
        private string _PRJ_Owner;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Description { get => _PRJ_Description; set => SetValue(ref _PRJ_Description, value, "PRJ_Description"); }
        private string _PRJ_Description;

        /// <summary>
        /// PRJ_Date is DateTime? and can be null; PRJ_ObjectDate further down is a separate column
        /// of the same type.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PRJ_Date { get => _PRJ_Date; set => SetValue(ref _PRJ_Date, value, "PRJ_Date"); }
        private DateTime? _PRJ_Date;

        /// <summary>
        /// PRJ_Country and PRJ_Language are free strings; nothing in their type limits them to a
        /// code list.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Country { get => _PRJ_Country; set => SetValue(ref _PRJ_Country, value, "PRJ_Country"); }
        private string _PRJ_Country;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Language { get => _PRJ_Language; set => SetValue(ref _PRJ_Language, value, "PRJ_Language"); }
        private string _PRJ_Language;

        /// <summary>
        /// PRJ_Population is int?, so it ranges up to 2,147,483,647 and holds null when unset,
        /// which is not the same as 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PRJ_Population { get => _PRJ_Population; set => SetValue(ref _PRJ_Population, value, "PRJ_Population"); }
        private int? _PRJ_Population;

        /// <summary>
        /// PRJ_AreaType is typed decimal?, so its values compare numerically: 1m and 1.0m are equal
        /// even though they print differently.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PRJ_AreaType { get => _PRJ_AreaType; set => SetValue(ref _PRJ_AreaType, value, "PRJ_AreaType"); }
        private decimal? _PRJ_AreaType;

        /// <summary>
        /// PRJ_GEP_Year is an int? year, not a DateTime?, so it carries no month or day.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PRJ_GEP_Year { get => _PRJ_GEP_Year; set => SetValue(ref _PRJ_GEP_Year, value, "PRJ_GEP_Year"); }
        private int? _PRJ_GEP_Year;

        /// <summary>
        /// PRJ_Point_REF is Guid?, the same type as POINT.POINT_PK, so a point key fits it; it is
        /// still a plain scalar column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_Point_REF { get => _PRJ_Point_REF; set => SetValue(ref _PRJ_Point_REF, value, "PRJ_Point_REF"); }
        private Guid? _PRJ_Point_REF;

        /// <summary>
        /// PRJ_Location_REF is another nullable Guid scalar; null means no value is stored.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_Location_REF { get => _PRJ_Location_REF; set => SetValue(ref _PRJ_Location_REF, value, "PRJ_Location_REF"); }
        private Guid? _PRJ_Location_REF;

        /// <summary>
        /// PRJ_Usage and PRJ_Status are int? with no enum type over them, so any int can be stored,
        /// and null is a separate state from every number.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PRJ_Usage { get => _PRJ_Usage; set => SetValue(ref _PRJ_Usage, value, "PRJ_Usage"); }
        private int? _PRJ_Usage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PRJ_Status { get => _PRJ_Status; set => SetValue(ref _PRJ_Status, value, "PRJ_Status"); }
        private int? _PRJ_Status;

        /// <summary>
        /// PRJ_Perimeter is held as a string, so any structure in it is for callers to parse.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Perimeter { get => _PRJ_Perimeter; set => SetValue(ref _PRJ_Perimeter, value, "PRJ_Perimeter"); }
        private string _PRJ_Perimeter;

        /// <summary>
        /// The PRJ_Object* columns from here to PRJ_ObjectUser are independent: four strings and
        /// one DateTime?, each nullable and each set on its own.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_ObjectNumber { get => _PRJ_ObjectNumber; set => SetValue(ref _PRJ_ObjectNumber, value, "PRJ_ObjectNumber"); }
        private string _PRJ_ObjectNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_ObjectDescription { get => _PRJ_ObjectDescription; set => SetValue(ref _PRJ_ObjectDescription, value, "PRJ_ObjectDescription"); }
        private string _PRJ_ObjectDescription;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_ObjectID { get => _PRJ_ObjectID; set => SetValue(ref _PRJ_ObjectID, value, "PRJ_ObjectID"); }
        private string _PRJ_ObjectID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PRJ_ObjectDate { get => _PRJ_ObjectDate; set => SetValue(ref _PRJ_ObjectDate, value, "PRJ_ObjectDate"); }
        private DateTime? _PRJ_ObjectDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_ObjectUser { get => _PRJ_ObjectUser; set => SetValue(ref _PRJ_ObjectUser, value, "PRJ_ObjectUser"); }
        private string _PRJ_ObjectUser;

        /// <summary>
        /// The PRJ_Admin* columns from here to PRJ_AdminResponsible are all nullable strings, each
        /// changed only through its own property; PRJ_AdminNo is text too, so a number stored there
        /// keeps its leading zeros.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminDuty { get => _PRJ_AdminDuty; set => SetValue(ref _PRJ_AdminDuty, value, "PRJ_AdminDuty"); }
        private string _PRJ_AdminDuty;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminExecute { get => _PRJ_AdminExecute; set => SetValue(ref _PRJ_AdminExecute, value, "PRJ_AdminExecute"); }
        private string _PRJ_AdminExecute;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminInspection { get => _PRJ_AdminInspection; set => SetValue(ref _PRJ_AdminInspection, value, "PRJ_AdminInspection"); }
        private string _PRJ_AdminInspection;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminManager { get => _PRJ_AdminManager; set => SetValue(ref _PRJ_AdminManager, value, "PRJ_AdminManager"); }
        private string _PRJ_AdminManager;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminNo { get => _PRJ_AdminNo; set => SetValue(ref _PRJ_AdminNo, value, "PRJ_AdminNo"); }
        private string _PRJ_AdminNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminOffice { get => _PRJ_AdminOffice; set => SetValue(ref _PRJ_AdminOffice, value, "PRJ_AdminOffice"); }
        private string _PRJ_AdminOffice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminPermission { get => _PRJ_AdminPermission; set => SetValue(ref _PRJ_AdminPermission, value, "PRJ_AdminPermission"); }
        private string _PRJ_AdminPermission;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminResponsible { get => _PRJ_AdminResponsible; set => SetValue(ref _PRJ_AdminResponsible, value, "PRJ_AdminResponsible"); }
        private string _PRJ_AdminResponsible;

        /// <summary>
        /// PRJ_Competence, PRJ_Reference, PRJ_Remarks, PRJ_Memo and PRJ_Disclaimer are plain
        /// nullable strings; an empty string and null are different values here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Competence { get => _PRJ_Competence; set => SetValue(ref _PRJ_Competence, value, "PRJ_Competence"); }
        private string _PRJ_Competence;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Reference { get => _PRJ_Reference; set => SetValue(ref _PRJ_Reference, value, "PRJ_Reference"); }
        private string _PRJ_Reference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Remarks { get => _PRJ_Remarks; set => SetValue(ref _PRJ_Remarks, value, "PRJ_Remarks"); }
        private string _PRJ_Remarks;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Memo { get => _PRJ_Memo; set => SetValue(ref _PRJ_Memo, value, "PRJ_Memo"); }
        private string _PRJ_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Disclaimer { get => _PRJ_Disclaimer; set => SetValue(ref _PRJ_Disclaimer, value, "PRJ_Disclaimer"); }
        private string _PRJ_Disclaimer;

        /// <summary>
        /// PRJ_Version is a string, so versions compare as text: ordinally "10.2" sorts before
        /// "9.1", and a numeric comparison needs parsing first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Version { get => _PRJ_Version; set => SetValue(ref _PRJ_Version, value, "PRJ_Version"); }
        private string _PRJ_Version;

        /// <summary>
        /// The three *_REF columns from here are Guid?, while PRJ_Foreign_REF after them is a
        /// string, so only the first three are held to the GUID format by their type.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_SystemOrigin_REF { get => _PRJ_SystemOrigin_REF; set => SetValue(ref _PRJ_SystemOrigin_REF, value, "PRJ_SystemOrigin_REF"); }
        private Guid? _PRJ_SystemOrigin_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_MetaOrigin_REF { get => _PRJ_MetaOrigin_REF; set => SetValue(ref _PRJ_MetaOrigin_REF, value, "PRJ_MetaOrigin_REF"); }
        private Guid? _PRJ_MetaOrigin_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_DefTemplate_REF { get => _PRJ_DefTemplate_REF; set => SetValue(ref _PRJ_DefTemplate_REF, value, "PRJ_DefTemplate_REF"); }
        private Guid? _PRJ_DefTemplate_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Foreign_REF { get => _PRJ_Foreign_REF; set => SetValue(ref _PRJ_Foreign_REF, value, "PRJ_Foreign_REF"); }
        private string _PRJ_Foreign_REF;

        /// <summary>
        /// PRJ_Path and PRJ_LogoFile are strings; nothing here checks that they name an existing
        /// location.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Path { get => _PRJ_Path; set => SetValue(ref _PRJ_Path, value, "PRJ_Path"); }
        private string _PRJ_Path;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_LogoFile { get => _PRJ_LogoFile; set => SetValue(ref _PRJ_LogoFile, value, "PRJ_LogoFile"); }
        private string _PRJ_LogoFile;

        /// <summary>
        /// PRJ_OverallScore and PRJ_OverallGrade are both decimal?, so fractional values such as
        /// 3.75 are kept exactly and null means no value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PRJ_OverallScore { get => _PRJ_OverallScore; set => SetValue(ref _PRJ_OverallScore, value, "PRJ_OverallScore"); }
        private decimal? _PRJ_OverallScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PRJ_OverallGrade { get => _PRJ_OverallGrade; set => SetValue(ref _PRJ_OverallGrade, value, "PRJ_OverallGrade"); }
        private decimal? _PRJ_OverallGrade;

        /// <summary>
        /// PRJ_CoordSys, PRJ_Shape_WKT and PRJ_SystemCoordinate are strings, so their content is
        /// neither parsed nor checked on assignment.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_CoordSys { get => _PRJ_CoordSys; set => SetValue(ref _PRJ_CoordSys, value, "PRJ_CoordSys"); }
        private string _PRJ_CoordSys;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Shape_WKT { get => _PRJ_Shape_WKT; set => SetValue(ref _PRJ_Shape_WKT, value, "PRJ_Shape_WKT"); }
        private string _PRJ_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_SystemCoordinate { get => _PRJ_SystemCoordinate; set => SetValue(ref _PRJ_SystemCoordinate, value, "PRJ_SystemCoordinate"); }
        private string _PRJ_SystemCoordinate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaSetName { get => _PRJ_MediaSetName; set => SetValue(ref _PRJ_MediaSetName, value, "PRJ_MediaSetName"); }
        private string _PRJ_MediaSetName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Study { get => _PRJ_Study; set => SetValue(ref _PRJ_Study, value, "PRJ_Study"); }
        private string _PRJ_Study;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Summary { get => _PRJ_Summary; set => SetValue(ref _PRJ_Summary, value, "PRJ_Summary"); }
        private string _PRJ_Summary;

        /// <summary>
        /// PRJ_MetaWorkstation_ID opens the Meta* connection group; the AltMeta* group below
        /// repeats the group's other columns one for one with the same types, but has no
        /// workstation column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_MetaWorkstation_ID { get => _PRJ_MetaWorkstation_ID; set => SetValue(ref _PRJ_MetaWorkstation_ID, value, "PRJ_MetaWorkstation_ID"); }
        private Guid? _PRJ_MetaWorkstation_ID;

        /// <summary>
        /// PRJ_MetaDatabaseType is a string, unlike the int? PRJ_MetaAuthentication after it;
        /// neither is bound to an enum, so values outside any expected set are accepted.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaDatabaseType { get => _PRJ_MetaDatabaseType; set => SetValue(ref _PRJ_MetaDatabaseType, value, "PRJ_MetaDatabaseType"); }
        private string _PRJ_MetaDatabaseType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PRJ_MetaAuthentication { get => _PRJ_MetaAuthentication; set => SetValue(ref _PRJ_MetaAuthentication, value, "PRJ_MetaAuthentication"); }
        private int? _PRJ_MetaAuthentication;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaServerOrPath { get => _PRJ_MetaServerOrPath; set => SetValue(ref _PRJ_MetaServerOrPath, value, "PRJ_MetaServerOrPath"); }
        private string _PRJ_MetaServerOrPath;

        /// <summary>
        /// PRJ_MetaPort is stored as a string, so a value like "5000" must be parsed before numeric
        /// use, and text that is no number is not rejected by the type.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaPort { get => _PRJ_MetaPort; set => SetValue(ref _PRJ_MetaPort, value, "PRJ_MetaPort"); }
        private string _PRJ_MetaPort;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaService { get => _PRJ_MetaService; set => SetValue(ref _PRJ_MetaService, value, "PRJ_MetaService"); }
        private string _PRJ_MetaService;

        /// <summary>
        /// The names differ from PROJDIR's PDIR_Meta* columns, for example PRJ_MetaUser here
        /// against PDIR_MetaUserName, and PRJ_MetaDatabaseType against PDIR_MetaDbType, so code
        /// pairing the two by name finds no match.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaDatabase { get => _PRJ_MetaDatabase; set => SetValue(ref _PRJ_MetaDatabase, value, "PRJ_MetaDatabase"); }
        private string _PRJ_MetaDatabase;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaDatabaseOption { get => _PRJ_MetaDatabaseOption; set => SetValue(ref _PRJ_MetaDatabaseOption, value, "PRJ_MetaDatabaseOption"); }
        private string _PRJ_MetaDatabaseOption;

        /// <summary>
        /// PRJ_MetaUser and PRJ_MetaPassword are plain nullable strings, assigned through SetValue
        /// like every other column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaUser { get => _PRJ_MetaUser; set => SetValue(ref _PRJ_MetaUser, value, "PRJ_MetaUser"); }
        private string _PRJ_MetaUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaPassword { get => _PRJ_MetaPassword; set => SetValue(ref _PRJ_MetaPassword, value, "PRJ_MetaPassword"); }
        private string _PRJ_MetaPassword;

        /// <summary>
        /// PRJ_MetaEncrypted is bool?, so it has three states; a test like PRJ_MetaEncrypted ==
        /// true is false for both false and null, while GetValueOrDefault() treats null as false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PRJ_MetaEncrypted { get => _PRJ_MetaEncrypted; set => SetValue(ref _PRJ_MetaEncrypted, value, "PRJ_MetaEncrypted"); }
        private bool? _PRJ_MetaEncrypted;

        /// <summary>
        /// PRJ_MetaHostDir_REF is Guid?, matching the type of PROJDIR.PDIR_PK; it is a plain scalar
        /// and is null when unset.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_MetaHostDir_REF { get => _PRJ_MetaHostDir_REF; set => SetValue(ref _PRJ_MetaHostDir_REF, value, "PRJ_MetaHostDir_REF"); }
        private Guid? _PRJ_MetaHostDir_REF;

        /// <summary>
        /// From here to PRJ_AltMetaHostDir_REF, the AltMeta* columns mirror PRJ_MetaDatabaseType
        /// through PRJ_MetaHostDir_REF in the same order and with the same types, so a type change
        /// in one group leaves the two groups no longer matching.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaDatabaseType { get => _PRJ_AltMetaDatabaseType; set => SetValue(ref _PRJ_AltMetaDatabaseType, value, "PRJ_AltMetaDatabaseType"); }
        private string _PRJ_AltMetaDatabaseType;

        /// <summary>
        /// PRJ_AltMetaAuthentication is int?, so it holds any int or null, the same range as
        /// PRJ_MetaAuthentication.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PRJ_AltMetaAuthentication { get => _PRJ_AltMetaAuthentication; set => SetValue(ref _PRJ_AltMetaAuthentication, value, "PRJ_AltMetaAuthentication"); }
        private int? _PRJ_AltMetaAuthentication;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaServerOrPath { get => _PRJ_AltMetaServerOrPath; set => SetValue(ref _PRJ_AltMetaServerOrPath, value, "PRJ_AltMetaServerOrPath"); }
        private string _PRJ_AltMetaServerOrPath;

        /// <summary>
        /// PRJ_AltMetaPort is a string like PRJ_MetaPort and needs the same parsing.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaPort { get => _PRJ_AltMetaPort; set => SetValue(ref _PRJ_AltMetaPort, value, "PRJ_AltMetaPort"); }
        private string _PRJ_AltMetaPort;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaService { get => _PRJ_AltMetaService; set => SetValue(ref _PRJ_AltMetaService, value, "PRJ_AltMetaService"); }
        private string _PRJ_AltMetaService;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaDatabase { get => _PRJ_AltMetaDatabase; set => SetValue(ref _PRJ_AltMetaDatabase, value, "PRJ_AltMetaDatabase"); }
        private string _PRJ_AltMetaDatabase;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaDatabaseOption { get => _PRJ_AltMetaDatabaseOption; set => SetValue(ref _PRJ_AltMetaDatabaseOption, value, "PRJ_AltMetaDatabaseOption"); }
        private string _PRJ_AltMetaDatabaseOption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaUser { get => _PRJ_AltMetaUser; set => SetValue(ref _PRJ_AltMetaUser, value, "PRJ_AltMetaUser"); }
        private string _PRJ_AltMetaUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaPassword { get => _PRJ_AltMetaPassword; set => SetValue(ref _PRJ_AltMetaPassword, value, "PRJ_AltMetaPassword"); }
        private string _PRJ_AltMetaPassword;

        /// <summary>
        /// PRJ_AltMetaEncrypted has the same three states as PRJ_MetaEncrypted; null is neither
        /// true nor false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PRJ_AltMetaEncrypted { get => _PRJ_AltMetaEncrypted; set => SetValue(ref _PRJ_AltMetaEncrypted, value, "PRJ_AltMetaEncrypted"); }
        private bool? _PRJ_AltMetaEncrypted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_AltMetaHostDir_REF { get => _PRJ_AltMetaHostDir_REF; set => SetValue(ref _PRJ_AltMetaHostDir_REF, value, "PRJ_AltMetaHostDir_REF"); }
        private Guid? _PRJ_AltMetaHostDir_REF;

        /// <summary>
        /// The Media* group from here to PRJ_MediaNaming has its own workstation Guid? and
        /// PRJ_MediaServiceType in place of a database type, adds PRJ_MediaProcess,
        /// PRJ_MediaRootDirectory and PRJ_MediaNaming, and has no database or database option
        /// column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_MediaWorkstation_ID { get => _PRJ_MediaWorkstation_ID; set => SetValue(ref _PRJ_MediaWorkstation_ID, value, "PRJ_MediaWorkstation_ID"); }
        private Guid? _PRJ_MediaWorkstation_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaServiceType { get => _PRJ_MediaServiceType; set => SetValue(ref _PRJ_MediaServiceType, value, "PRJ_MediaServiceType"); }
        private string _PRJ_MediaServiceType;

        /// <summary>
        /// PRJ_MediaAuthentication is int? as well, with the same range and null state as the Meta
        /// and AltMeta authentication columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PRJ_MediaAuthentication { get => _PRJ_MediaAuthentication; set => SetValue(ref _PRJ_MediaAuthentication, value, "PRJ_MediaAuthentication"); }
        private int? _PRJ_MediaAuthentication;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaServerOrPath { get => _PRJ_MediaServerOrPath; set => SetValue(ref _PRJ_MediaServerOrPath, value, "PRJ_MediaServerOrPath"); }
        private string _PRJ_MediaServerOrPath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaService { get => _PRJ_MediaService; set => SetValue(ref _PRJ_MediaService, value, "PRJ_MediaService"); }
        private string _PRJ_MediaService;

        /// <summary>
        /// PRJ_MediaPort is again a string, parsed like PRJ_MetaPort.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaPort { get => _PRJ_MediaPort; set => SetValue(ref _PRJ_MediaPort, value, "PRJ_MediaPort"); }
        private string _PRJ_MediaPort;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaProcess { get => _PRJ_MediaProcess; set => SetValue(ref _PRJ_MediaProcess, value, "PRJ_MediaProcess"); }
        private string _PRJ_MediaProcess;

        /// <summary>
        /// PRJ_MediaRootDirectory is held as a string; its setter here passes it to SetValue
        /// without any path check.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaRootDirectory { get => _PRJ_MediaRootDirectory; set => SetValue(ref _PRJ_MediaRootDirectory, value, "PRJ_MediaRootDirectory"); }
        private string _PRJ_MediaRootDirectory;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaUser { get => _PRJ_MediaUser; set => SetValue(ref _PRJ_MediaUser, value, "PRJ_MediaUser"); }
        private string _PRJ_MediaUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaPassword { get => _PRJ_MediaPassword; set => SetValue(ref _PRJ_MediaPassword, value, "PRJ_MediaPassword"); }
        private string _PRJ_MediaPassword;

        /// <summary>
        /// PRJ_MediaEncrypted is bool?, with the same three states as the other Encrypted columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PRJ_MediaEncrypted { get => _PRJ_MediaEncrypted; set => SetValue(ref _PRJ_MediaEncrypted, value, "PRJ_MediaEncrypted"); }
        private bool? _PRJ_MediaEncrypted;

        /// <summary>
        /// PRJ_MediaHostDir_REF is Guid?, like the two other HostDir_REF columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_MediaHostDir_REF { get => _PRJ_MediaHostDir_REF; set => SetValue(ref _PRJ_MediaHostDir_REF, value, "PRJ_MediaHostDir_REF"); }
        private Guid? _PRJ_MediaHostDir_REF;

        /// <summary>
        /// PRJ_MediaNaming is a string with no counterpart in the Meta or AltMeta groups.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaNaming { get => _PRJ_MediaNaming; set => SetValue(ref _PRJ_MediaNaming, value, "PRJ_MediaNaming"); }
        private string _PRJ_MediaNaming;

        /// <summary>
        /// PRJ_WebLink is an unchecked string; its type does not require a well-formed address.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_WebLink { get => _PRJ_WebLink; set => SetValue(ref _PRJ_WebLink, value, "PRJ_WebLink"); }
        private string _PRJ_WebLink;

        /// <summary>
        /// PRJ_Control is long?, not int?: values above 2,147,483,647, such as 3,000,000,000, fit
        /// here but overflow an int, so assigning it to an int needs an explicit cast that can lose
        /// the value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? PRJ_Control { get => _PRJ_Control; set => SetValue(ref _PRJ_Control, value, "PRJ_Control"); }
        private long? _PRJ_Control;

        /// <summary>
        /// PRJ_SysData is decimal?, like the SysData columns of PITSTD and POINT.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PRJ_SysData { get => _PRJ_SysData; set => SetValue(ref _PRJ_SysData, value, "PRJ_SysData"); }
        private decimal? _PRJ_SysData;

        /// <summary>
        /// PRJ_SysControl is a second long? column, with the same range as PRJ_Control and the same
        /// care needed when narrowing it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? PRJ_SysControl { get => _PRJ_SysControl; set => SetValue(ref _PRJ_SysControl, value, "PRJ_SysControl"); }
        private long? _PRJ_SysControl;

        /// <summary>
        /// PRJ_Deleted and PRJ_TimeStamp are both DateTime?, typed as dates rather than as a
        /// byte-array row version, and either may be null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PRJ_Deleted { get => _PRJ_Deleted; set => SetValue(ref _PRJ_Deleted, value, "PRJ_Deleted"); }
        private DateTime? _PRJ_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PRJ_TimeStamp { get => _PRJ_TimeStamp; set => SetValue(ref _PRJ_TimeStamp, value, "PRJ_TimeStamp"); }
        /// <summary>
        /// Binary serialization stores _PRJ_TimeStamp and the other backing fields by name, so
        /// renaming one makes data serialized under the old name no longer match.
        /// </summary>
        private DateTime? _PRJ_TimeStamp;
    }
}
