// Generated from the PROJECT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PROJECT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "PROJECT")]
    [Serializable]
    public partial class PROJECT : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PRJ_PK
        {
            get { return _PRJ_PK; }
            set
            {
                if (_PRJ_PK != value)
                {
                    ReportPropertyChanging("PRJ_PK");
                    _PRJ_PK = value;
                    ReportPropertyChanged("PRJ_PK");
                }
            }
        }
        private Guid _PRJ_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Key
        {
            get { return _PRJ_Key; }
            set
            {
                if (_PRJ_Key != value)
                {
                    ReportPropertyChanging("PRJ_Key");
                    _PRJ_Key = value;
                    ReportPropertyChanged("PRJ_Key");
                }
            }
        }
        private string _PRJ_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Type
        {
            get { return _PRJ_Type; }
            set
            {
                if (_PRJ_Type != value)
                {
                    ReportPropertyChanging("PRJ_Type");
                    _PRJ_Type = value;
                    ReportPropertyChanged("PRJ_Type");
                }
            }
        }
        private string _PRJ_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_ID
        {
            get { return _PRJ_ID; }
            set
            {
                if (_PRJ_ID != value)
                {
                    ReportPropertyChanging("PRJ_ID");
                    _PRJ_ID = value;
                    ReportPropertyChanged("PRJ_ID");
                }
            }
        }
        private string _PRJ_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Number
        {
            get { return _PRJ_Number; }
            set
            {
                if (_PRJ_Number != value)
                {
                    ReportPropertyChanging("PRJ_Number");
                    _PRJ_Number = value;
                    ReportPropertyChanged("PRJ_Number");
                }
            }
        }
        private string _PRJ_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_OfficeId
        {
            get { return _PRJ_OfficeId; }
            set
            {
                if (_PRJ_OfficeId != value)
                {
                    ReportPropertyChanging("PRJ_OfficeId");
                    _PRJ_OfficeId = value;
                    ReportPropertyChanged("PRJ_OfficeId");
                }
            }
        }
        private string _PRJ_OfficeId;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Owner
        {
            get { return _PRJ_Owner; }
            set
            {
                if (_PRJ_Owner != value)
                {
                    ReportPropertyChanging("PRJ_Owner");
                    _PRJ_Owner = value;
                    ReportPropertyChanged("PRJ_Owner");
                }
            }
        }
        private string _PRJ_Owner;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Description
        {
            get { return _PRJ_Description; }
            set
            {
                if (_PRJ_Description != value)
                {
                    ReportPropertyChanging("PRJ_Description");
                    _PRJ_Description = value;
                    ReportPropertyChanged("PRJ_Description");
                }
            }
        }
        private string _PRJ_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PRJ_Date
        {
            get { return _PRJ_Date; }
            set
            {
                if (_PRJ_Date != value)
                {
                    ReportPropertyChanging("PRJ_Date");
                    _PRJ_Date = value;
                    ReportPropertyChanged("PRJ_Date");
                }
            }
        }
        private DateTime? _PRJ_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Country
        {
            get { return _PRJ_Country; }
            set
            {
                if (_PRJ_Country != value)
                {
                    ReportPropertyChanging("PRJ_Country");
                    _PRJ_Country = value;
                    ReportPropertyChanged("PRJ_Country");
                }
            }
        }
        private string _PRJ_Country;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Language
        {
            get { return _PRJ_Language; }
            set
            {
                if (_PRJ_Language != value)
                {
                    ReportPropertyChanging("PRJ_Language");
                    _PRJ_Language = value;
                    ReportPropertyChanged("PRJ_Language");
                }
            }
        }
        private string _PRJ_Language;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PRJ_Population
        {
            get { return _PRJ_Population; }
            set
            {
                if (_PRJ_Population != value)
                {
                    ReportPropertyChanging("PRJ_Population");
                    _PRJ_Population = value;
                    ReportPropertyChanged("PRJ_Population");
                }
            }
        }
        private int? _PRJ_Population;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PRJ_AreaType
        {
            get { return _PRJ_AreaType; }
            set
            {
                if (_PRJ_AreaType != value)
                {
                    ReportPropertyChanging("PRJ_AreaType");
                    _PRJ_AreaType = value;
                    ReportPropertyChanged("PRJ_AreaType");
                }
            }
        }
        private decimal? _PRJ_AreaType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PRJ_GEP_Year
        {
            get { return _PRJ_GEP_Year; }
            set
            {
                if (_PRJ_GEP_Year != value)
                {
                    ReportPropertyChanging("PRJ_GEP_Year");
                    _PRJ_GEP_Year = value;
                    ReportPropertyChanged("PRJ_GEP_Year");
                }
            }
        }
        private int? _PRJ_GEP_Year;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_Point_REF
        {
            get { return _PRJ_Point_REF; }
            set
            {
                if (_PRJ_Point_REF != value)
                {
                    ReportPropertyChanging("PRJ_Point_REF");
                    _PRJ_Point_REF = value;
                    ReportPropertyChanged("PRJ_Point_REF");
                }
            }
        }
        private Guid? _PRJ_Point_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_Location_REF
        {
            get { return _PRJ_Location_REF; }
            set
            {
                if (_PRJ_Location_REF != value)
                {
                    ReportPropertyChanging("PRJ_Location_REF");
                    _PRJ_Location_REF = value;
                    ReportPropertyChanged("PRJ_Location_REF");
                }
            }
        }
        private Guid? _PRJ_Location_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PRJ_Usage
        {
            get { return _PRJ_Usage; }
            set
            {
                if (_PRJ_Usage != value)
                {
                    ReportPropertyChanging("PRJ_Usage");
                    _PRJ_Usage = value;
                    ReportPropertyChanged("PRJ_Usage");
                }
            }
        }
        private int? _PRJ_Usage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PRJ_Status
        {
            get { return _PRJ_Status; }
            set
            {
                if (_PRJ_Status != value)
                {
                    ReportPropertyChanging("PRJ_Status");
                    _PRJ_Status = value;
                    ReportPropertyChanged("PRJ_Status");
                }
            }
        }
        private int? _PRJ_Status;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Perimeter
        {
            get { return _PRJ_Perimeter; }
            set
            {
                if (_PRJ_Perimeter != value)
                {
                    ReportPropertyChanging("PRJ_Perimeter");
                    _PRJ_Perimeter = value;
                    ReportPropertyChanged("PRJ_Perimeter");
                }
            }
        }
        private string _PRJ_Perimeter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_ObjectNumber
        {
            get { return _PRJ_ObjectNumber; }
            set
            {
                if (_PRJ_ObjectNumber != value)
                {
                    ReportPropertyChanging("PRJ_ObjectNumber");
                    _PRJ_ObjectNumber = value;
                    ReportPropertyChanged("PRJ_ObjectNumber");
                }
            }
        }
        private string _PRJ_ObjectNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_ObjectDescription
        {
            get { return _PRJ_ObjectDescription; }
            set
            {
                if (_PRJ_ObjectDescription != value)
                {
                    ReportPropertyChanging("PRJ_ObjectDescription");
                    _PRJ_ObjectDescription = value;
                    ReportPropertyChanged("PRJ_ObjectDescription");
                }
            }
        }
        private string _PRJ_ObjectDescription;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_ObjectID
        {
            get { return _PRJ_ObjectID; }
            set
            {
                if (_PRJ_ObjectID != value)
                {
                    ReportPropertyChanging("PRJ_ObjectID");
                    _PRJ_ObjectID = value;
                    ReportPropertyChanged("PRJ_ObjectID");
                }
            }
        }
        private string _PRJ_ObjectID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PRJ_ObjectDate
        {
            get { return _PRJ_ObjectDate; }
            set
            {
                if (_PRJ_ObjectDate != value)
                {
                    ReportPropertyChanging("PRJ_ObjectDate");
                    _PRJ_ObjectDate = value;
                    ReportPropertyChanged("PRJ_ObjectDate");
                }
            }
        }
        private DateTime? _PRJ_ObjectDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_ObjectUser
        {
            get { return _PRJ_ObjectUser; }
            set
            {
                if (_PRJ_ObjectUser != value)
                {
                    ReportPropertyChanging("PRJ_ObjectUser");
                    _PRJ_ObjectUser = value;
                    ReportPropertyChanged("PRJ_ObjectUser");
                }
            }
        }
        private string _PRJ_ObjectUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminDuty
        {
            get { return _PRJ_AdminDuty; }
            set
            {
                if (_PRJ_AdminDuty != value)
                {
                    ReportPropertyChanging("PRJ_AdminDuty");
                    _PRJ_AdminDuty = value;
                    ReportPropertyChanged("PRJ_AdminDuty");
                }
            }
        }
        private string _PRJ_AdminDuty;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminExecute
        {
            get { return _PRJ_AdminExecute; }
            set
            {
                if (_PRJ_AdminExecute != value)
                {
                    ReportPropertyChanging("PRJ_AdminExecute");
                    _PRJ_AdminExecute = value;
                    ReportPropertyChanged("PRJ_AdminExecute");
                }
            }
        }
        private string _PRJ_AdminExecute;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminInspection
        {
            get { return _PRJ_AdminInspection; }
            set
            {
                if (_PRJ_AdminInspection != value)
                {
                    ReportPropertyChanging("PRJ_AdminInspection");
                    _PRJ_AdminInspection = value;
                    ReportPropertyChanged("PRJ_AdminInspection");
                }
            }
        }
        private string _PRJ_AdminInspection;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminManager
        {
            get { return _PRJ_AdminManager; }
            set
            {
                if (_PRJ_AdminManager != value)
                {
                    ReportPropertyChanging("PRJ_AdminManager");
                    _PRJ_AdminManager = value;
                    ReportPropertyChanged("PRJ_AdminManager");
                }
            }
        }
        private string _PRJ_AdminManager;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminNo
        {
            get { return _PRJ_AdminNo; }
            set
            {
                if (_PRJ_AdminNo != value)
                {
                    ReportPropertyChanging("PRJ_AdminNo");
                    _PRJ_AdminNo = value;
                    ReportPropertyChanged("PRJ_AdminNo");
                }
            }
        }
        private string _PRJ_AdminNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminOffice
        {
            get { return _PRJ_AdminOffice; }
            set
            {
                if (_PRJ_AdminOffice != value)
                {
                    ReportPropertyChanging("PRJ_AdminOffice");
                    _PRJ_AdminOffice = value;
                    ReportPropertyChanged("PRJ_AdminOffice");
                }
            }
        }
        private string _PRJ_AdminOffice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminPermission
        {
            get { return _PRJ_AdminPermission; }
            set
            {
                if (_PRJ_AdminPermission != value)
                {
                    ReportPropertyChanging("PRJ_AdminPermission");
                    _PRJ_AdminPermission = value;
                    ReportPropertyChanged("PRJ_AdminPermission");
                }
            }
        }
        private string _PRJ_AdminPermission;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AdminResponsible
        {
            get { return _PRJ_AdminResponsible; }
            set
            {
                if (_PRJ_AdminResponsible != value)
                {
                    ReportPropertyChanging("PRJ_AdminResponsible");
                    _PRJ_AdminResponsible = value;
                    ReportPropertyChanged("PRJ_AdminResponsible");
                }
            }
        }
        private string _PRJ_AdminResponsible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Competence
        {
            get { return _PRJ_Competence; }
            set
            {
                if (_PRJ_Competence != value)
                {
                    ReportPropertyChanging("PRJ_Competence");
                    _PRJ_Competence = value;
                    ReportPropertyChanged("PRJ_Competence");
                }
            }
        }
        private string _PRJ_Competence;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Reference
        {
            get { return _PRJ_Reference; }
            set
            {
                if (_PRJ_Reference != value)
                {
                    ReportPropertyChanging("PRJ_Reference");
                    _PRJ_Reference = value;
                    ReportPropertyChanged("PRJ_Reference");
                }
            }
        }
        private string _PRJ_Reference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Remarks
        {
            get { return _PRJ_Remarks; }
            set
            {
                if (_PRJ_Remarks != value)
                {
                    ReportPropertyChanging("PRJ_Remarks");
                    _PRJ_Remarks = value;
                    ReportPropertyChanged("PRJ_Remarks");
                }
            }
        }
        private string _PRJ_Remarks;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Memo
        {
            get { return _PRJ_Memo; }
            set
            {
                if (_PRJ_Memo != value)
                {
                    ReportPropertyChanging("PRJ_Memo");
                    _PRJ_Memo = value;
                    ReportPropertyChanged("PRJ_Memo");
                }
            }
        }
        private string _PRJ_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Disclaimer
        {
            get { return _PRJ_Disclaimer; }
            set
            {
                if (_PRJ_Disclaimer != value)
                {
                    ReportPropertyChanging("PRJ_Disclaimer");
                    _PRJ_Disclaimer = value;
                    ReportPropertyChanged("PRJ_Disclaimer");
                }
            }
        }
        private string _PRJ_Disclaimer;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Version
        {
            get { return _PRJ_Version; }
            set
            {
                if (_PRJ_Version != value)
                {
                    ReportPropertyChanging("PRJ_Version");
                    _PRJ_Version = value;
                    ReportPropertyChanged("PRJ_Version");
                }
            }
        }
        private string _PRJ_Version;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_SystemOrigin_REF
        {
            get { return _PRJ_SystemOrigin_REF; }
            set
            {
                if (_PRJ_SystemOrigin_REF != value)
                {
                    ReportPropertyChanging("PRJ_SystemOrigin_REF");
                    _PRJ_SystemOrigin_REF = value;
                    ReportPropertyChanged("PRJ_SystemOrigin_REF");
                }
            }
        }
        private Guid? _PRJ_SystemOrigin_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_MetaOrigin_REF
        {
            get { return _PRJ_MetaOrigin_REF; }
            set
            {
                if (_PRJ_MetaOrigin_REF != value)
                {
                    ReportPropertyChanging("PRJ_MetaOrigin_REF");
                    _PRJ_MetaOrigin_REF = value;
                    ReportPropertyChanged("PRJ_MetaOrigin_REF");
                }
            }
        }
        private Guid? _PRJ_MetaOrigin_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_DefTemplate_REF
        {
            get { return _PRJ_DefTemplate_REF; }
            set
            {
                if (_PRJ_DefTemplate_REF != value)
                {
                    ReportPropertyChanging("PRJ_DefTemplate_REF");
                    _PRJ_DefTemplate_REF = value;
                    ReportPropertyChanged("PRJ_DefTemplate_REF");
                }
            }
        }
        private Guid? _PRJ_DefTemplate_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Foreign_REF
        {
            get { return _PRJ_Foreign_REF; }
            set
            {
                if (_PRJ_Foreign_REF != value)
                {
                    ReportPropertyChanging("PRJ_Foreign_REF");
                    _PRJ_Foreign_REF = value;
                    ReportPropertyChanged("PRJ_Foreign_REF");
                }
            }
        }
        private string _PRJ_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Path
        {
            get { return _PRJ_Path; }
            set
            {
                if (_PRJ_Path != value)
                {
                    ReportPropertyChanging("PRJ_Path");
                    _PRJ_Path = value;
                    ReportPropertyChanged("PRJ_Path");
                }
            }
        }
        private string _PRJ_Path;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_LogoFile
        {
            get { return _PRJ_LogoFile; }
            set
            {
                if (_PRJ_LogoFile != value)
                {
                    ReportPropertyChanging("PRJ_LogoFile");
                    _PRJ_LogoFile = value;
                    ReportPropertyChanged("PRJ_LogoFile");
                }
            }
        }
        private string _PRJ_LogoFile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PRJ_OverallScore
        {
            get { return _PRJ_OverallScore; }
            set
            {
                if (_PRJ_OverallScore != value)
                {
                    ReportPropertyChanging("PRJ_OverallScore");
                    _PRJ_OverallScore = value;
                    ReportPropertyChanged("PRJ_OverallScore");
                }
            }
        }
        private decimal? _PRJ_OverallScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PRJ_OverallGrade
        {
            get { return _PRJ_OverallGrade; }
            set
            {
                if (_PRJ_OverallGrade != value)
                {
                    ReportPropertyChanging("PRJ_OverallGrade");
                    _PRJ_OverallGrade = value;
                    ReportPropertyChanged("PRJ_OverallGrade");
                }
            }
        }
        private decimal? _PRJ_OverallGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_CoordSys
        {
            get { return _PRJ_CoordSys; }
            set
            {
                if (_PRJ_CoordSys != value)
                {
                    ReportPropertyChanging("PRJ_CoordSys");
                    _PRJ_CoordSys = value;
                    ReportPropertyChanged("PRJ_CoordSys");
                }
            }
        }
        private string _PRJ_CoordSys;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Shape_WKT
        {
            get { return _PRJ_Shape_WKT; }
            set
            {
                if (_PRJ_Shape_WKT != value)
                {
                    ReportPropertyChanging("PRJ_Shape_WKT");
                    _PRJ_Shape_WKT = value;
                    ReportPropertyChanged("PRJ_Shape_WKT");
                }
            }
        }
        private string _PRJ_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_SystemCoordinate
        {
            get { return _PRJ_SystemCoordinate; }
            set
            {
                if (_PRJ_SystemCoordinate != value)
                {
                    ReportPropertyChanging("PRJ_SystemCoordinate");
                    _PRJ_SystemCoordinate = value;
                    ReportPropertyChanged("PRJ_SystemCoordinate");
                }
            }
        }
        private string _PRJ_SystemCoordinate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaSetName
        {
            get { return _PRJ_MediaSetName; }
            set
            {
                if (_PRJ_MediaSetName != value)
                {
                    ReportPropertyChanging("PRJ_MediaSetName");
                    _PRJ_MediaSetName = value;
                    ReportPropertyChanged("PRJ_MediaSetName");
                }
            }
        }
        private string _PRJ_MediaSetName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Study
        {
            get { return _PRJ_Study; }
            set
            {
                if (_PRJ_Study != value)
                {
                    ReportPropertyChanging("PRJ_Study");
                    _PRJ_Study = value;
                    ReportPropertyChanged("PRJ_Study");
                }
            }
        }
        private string _PRJ_Study;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_Summary
        {
            get { return _PRJ_Summary; }
            set
            {
                if (_PRJ_Summary != value)
                {
                    ReportPropertyChanging("PRJ_Summary");
                    _PRJ_Summary = value;
                    ReportPropertyChanged("PRJ_Summary");
                }
            }
        }
        private string _PRJ_Summary;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_MetaWorkstation_ID
        {
            get { return _PRJ_MetaWorkstation_ID; }
            set
            {
                if (_PRJ_MetaWorkstation_ID != value)
                {
                    ReportPropertyChanging("PRJ_MetaWorkstation_ID");
                    _PRJ_MetaWorkstation_ID = value;
                    ReportPropertyChanged("PRJ_MetaWorkstation_ID");
                }
            }
        }
        private Guid? _PRJ_MetaWorkstation_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaDatabaseType
        {
            get { return _PRJ_MetaDatabaseType; }
            set
            {
                if (_PRJ_MetaDatabaseType != value)
                {
                    ReportPropertyChanging("PRJ_MetaDatabaseType");
                    _PRJ_MetaDatabaseType = value;
                    ReportPropertyChanged("PRJ_MetaDatabaseType");
                }
            }
        }
        private string _PRJ_MetaDatabaseType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PRJ_MetaAuthentication
        {
            get { return _PRJ_MetaAuthentication; }
            set
            {
                if (_PRJ_MetaAuthentication != value)
                {
                    ReportPropertyChanging("PRJ_MetaAuthentication");
                    _PRJ_MetaAuthentication = value;
                    ReportPropertyChanged("PRJ_MetaAuthentication");
                }
            }
        }
        private int? _PRJ_MetaAuthentication;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaServerOrPath
        {
            get { return _PRJ_MetaServerOrPath; }
            set
            {
                if (_PRJ_MetaServerOrPath != value)
                {
                    ReportPropertyChanging("PRJ_MetaServerOrPath");
                    _PRJ_MetaServerOrPath = value;
                    ReportPropertyChanged("PRJ_MetaServerOrPath");
                }
            }
        }
        private string _PRJ_MetaServerOrPath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaPort
        {
            get { return _PRJ_MetaPort; }
            set
            {
                if (_PRJ_MetaPort != value)
                {
                    ReportPropertyChanging("PRJ_MetaPort");
                    _PRJ_MetaPort = value;
                    ReportPropertyChanged("PRJ_MetaPort");
                }
            }
        }
        private string _PRJ_MetaPort;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaService
        {
            get { return _PRJ_MetaService; }
            set
            {
                if (_PRJ_MetaService != value)
                {
                    ReportPropertyChanging("PRJ_MetaService");
                    _PRJ_MetaService = value;
                    ReportPropertyChanged("PRJ_MetaService");
                }
            }
        }
        private string _PRJ_MetaService;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaDatabase
        {
            get { return _PRJ_MetaDatabase; }
            set
            {
                if (_PRJ_MetaDatabase != value)
                {
                    ReportPropertyChanging("PRJ_MetaDatabase");
                    _PRJ_MetaDatabase = value;
                    ReportPropertyChanged("PRJ_MetaDatabase");
                }
            }
        }
        private string _PRJ_MetaDatabase;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaDatabaseOption
        {
            get { return _PRJ_MetaDatabaseOption; }
            set
            {
                if (_PRJ_MetaDatabaseOption != value)
                {
                    ReportPropertyChanging("PRJ_MetaDatabaseOption");
                    _PRJ_MetaDatabaseOption = value;
                    ReportPropertyChanged("PRJ_MetaDatabaseOption");
                }
            }
        }
        private string _PRJ_MetaDatabaseOption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaUser
        {
            get { return _PRJ_MetaUser; }
            set
            {
                if (_PRJ_MetaUser != value)
                {
                    ReportPropertyChanging("PRJ_MetaUser");
                    _PRJ_MetaUser = value;
                    ReportPropertyChanged("PRJ_MetaUser");
                }
            }
        }
        private string _PRJ_MetaUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MetaPassword
        {
            get { return _PRJ_MetaPassword; }
            set
            {
                if (_PRJ_MetaPassword != value)
                {
                    ReportPropertyChanging("PRJ_MetaPassword");
                    _PRJ_MetaPassword = value;
                    ReportPropertyChanged("PRJ_MetaPassword");
                }
            }
        }
        private string _PRJ_MetaPassword;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PRJ_MetaEncrypted
        {
            get { return _PRJ_MetaEncrypted; }
            set
            {
                if (_PRJ_MetaEncrypted != value)
                {
                    ReportPropertyChanging("PRJ_MetaEncrypted");
                    _PRJ_MetaEncrypted = value;
                    ReportPropertyChanged("PRJ_MetaEncrypted");
                }
            }
        }
        private bool? _PRJ_MetaEncrypted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_MetaHostDir_REF
        {
            get { return _PRJ_MetaHostDir_REF; }
            set
            {
                if (_PRJ_MetaHostDir_REF != value)
                {
                    ReportPropertyChanging("PRJ_MetaHostDir_REF");
                    _PRJ_MetaHostDir_REF = value;
                    ReportPropertyChanged("PRJ_MetaHostDir_REF");
                }
            }
        }
        private Guid? _PRJ_MetaHostDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaDatabaseType
        {
            get { return _PRJ_AltMetaDatabaseType; }
            set
            {
                if (_PRJ_AltMetaDatabaseType != value)
                {
                    ReportPropertyChanging("PRJ_AltMetaDatabaseType");
                    _PRJ_AltMetaDatabaseType = value;
                    ReportPropertyChanged("PRJ_AltMetaDatabaseType");
                }
            }
        }
        private string _PRJ_AltMetaDatabaseType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PRJ_AltMetaAuthentication
        {
            get { return _PRJ_AltMetaAuthentication; }
            set
            {
                if (_PRJ_AltMetaAuthentication != value)
                {
                    ReportPropertyChanging("PRJ_AltMetaAuthentication");
                    _PRJ_AltMetaAuthentication = value;
                    ReportPropertyChanged("PRJ_AltMetaAuthentication");
                }
            }
        }
        private int? _PRJ_AltMetaAuthentication;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaServerOrPath
        {
            get { return _PRJ_AltMetaServerOrPath; }
            set
            {
                if (_PRJ_AltMetaServerOrPath != value)
                {
                    ReportPropertyChanging("PRJ_AltMetaServerOrPath");
                    _PRJ_AltMetaServerOrPath = value;
                    ReportPropertyChanged("PRJ_AltMetaServerOrPath");
                }
            }
        }
        private string _PRJ_AltMetaServerOrPath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaPort
        {
            get { return _PRJ_AltMetaPort; }
            set
            {
                if (_PRJ_AltMetaPort != value)
                {
                    ReportPropertyChanging("PRJ_AltMetaPort");
                    _PRJ_AltMetaPort = value;
                    ReportPropertyChanged("PRJ_AltMetaPort");
                }
            }
        }
        private string _PRJ_AltMetaPort;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaService
        {
            get { return _PRJ_AltMetaService; }
            set
            {
                if (_PRJ_AltMetaService != value)
                {
                    ReportPropertyChanging("PRJ_AltMetaService");
                    _PRJ_AltMetaService = value;
                    ReportPropertyChanged("PRJ_AltMetaService");
                }
            }
        }
        private string _PRJ_AltMetaService;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaDatabase
        {
            get { return _PRJ_AltMetaDatabase; }
            set
            {
                if (_PRJ_AltMetaDatabase != value)
                {
                    ReportPropertyChanging("PRJ_AltMetaDatabase");
                    _PRJ_AltMetaDatabase = value;
                    ReportPropertyChanged("PRJ_AltMetaDatabase");
                }
            }
        }
        private string _PRJ_AltMetaDatabase;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaDatabaseOption
        {
            get { return _PRJ_AltMetaDatabaseOption; }
            set
            {
                if (_PRJ_AltMetaDatabaseOption != value)
                {
                    ReportPropertyChanging("PRJ_AltMetaDatabaseOption");
                    _PRJ_AltMetaDatabaseOption = value;
                    ReportPropertyChanged("PRJ_AltMetaDatabaseOption");
                }
            }
        }
        private string _PRJ_AltMetaDatabaseOption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaUser
        {
            get { return _PRJ_AltMetaUser; }
            set
            {
                if (_PRJ_AltMetaUser != value)
                {
                    ReportPropertyChanging("PRJ_AltMetaUser");
                    _PRJ_AltMetaUser = value;
                    ReportPropertyChanged("PRJ_AltMetaUser");
                }
            }
        }
        private string _PRJ_AltMetaUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_AltMetaPassword
        {
            get { return _PRJ_AltMetaPassword; }
            set
            {
                if (_PRJ_AltMetaPassword != value)
                {
                    ReportPropertyChanging("PRJ_AltMetaPassword");
                    _PRJ_AltMetaPassword = value;
                    ReportPropertyChanged("PRJ_AltMetaPassword");
                }
            }
        }
        private string _PRJ_AltMetaPassword;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PRJ_AltMetaEncrypted
        {
            get { return _PRJ_AltMetaEncrypted; }
            set
            {
                if (_PRJ_AltMetaEncrypted != value)
                {
                    ReportPropertyChanging("PRJ_AltMetaEncrypted");
                    _PRJ_AltMetaEncrypted = value;
                    ReportPropertyChanged("PRJ_AltMetaEncrypted");
                }
            }
        }
        private bool? _PRJ_AltMetaEncrypted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_AltMetaHostDir_REF
        {
            get { return _PRJ_AltMetaHostDir_REF; }
            set
            {
                if (_PRJ_AltMetaHostDir_REF != value)
                {
                    ReportPropertyChanging("PRJ_AltMetaHostDir_REF");
                    _PRJ_AltMetaHostDir_REF = value;
                    ReportPropertyChanged("PRJ_AltMetaHostDir_REF");
                }
            }
        }
        private Guid? _PRJ_AltMetaHostDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_MediaWorkstation_ID
        {
            get { return _PRJ_MediaWorkstation_ID; }
            set
            {
                if (_PRJ_MediaWorkstation_ID != value)
                {
                    ReportPropertyChanging("PRJ_MediaWorkstation_ID");
                    _PRJ_MediaWorkstation_ID = value;
                    ReportPropertyChanged("PRJ_MediaWorkstation_ID");
                }
            }
        }
        private Guid? _PRJ_MediaWorkstation_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaServiceType
        {
            get { return _PRJ_MediaServiceType; }
            set
            {
                if (_PRJ_MediaServiceType != value)
                {
                    ReportPropertyChanging("PRJ_MediaServiceType");
                    _PRJ_MediaServiceType = value;
                    ReportPropertyChanged("PRJ_MediaServiceType");
                }
            }
        }
        private string _PRJ_MediaServiceType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PRJ_MediaAuthentication
        {
            get { return _PRJ_MediaAuthentication; }
            set
            {
                if (_PRJ_MediaAuthentication != value)
                {
                    ReportPropertyChanging("PRJ_MediaAuthentication");
                    _PRJ_MediaAuthentication = value;
                    ReportPropertyChanged("PRJ_MediaAuthentication");
                }
            }
        }
        private int? _PRJ_MediaAuthentication;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaServerOrPath
        {
            get { return _PRJ_MediaServerOrPath; }
            set
            {
                if (_PRJ_MediaServerOrPath != value)
                {
                    ReportPropertyChanging("PRJ_MediaServerOrPath");
                    _PRJ_MediaServerOrPath = value;
                    ReportPropertyChanged("PRJ_MediaServerOrPath");
                }
            }
        }
        private string _PRJ_MediaServerOrPath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaService
        {
            get { return _PRJ_MediaService; }
            set
            {
                if (_PRJ_MediaService != value)
                {
                    ReportPropertyChanging("PRJ_MediaService");
                    _PRJ_MediaService = value;
                    ReportPropertyChanged("PRJ_MediaService");
                }
            }
        }
        private string _PRJ_MediaService;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaPort
        {
            get { return _PRJ_MediaPort; }
            set
            {
                if (_PRJ_MediaPort != value)
                {
                    ReportPropertyChanging("PRJ_MediaPort");
                    _PRJ_MediaPort = value;
                    ReportPropertyChanged("PRJ_MediaPort");
                }
            }
        }
        private string _PRJ_MediaPort;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaProcess
        {
            get { return _PRJ_MediaProcess; }
            set
            {
                if (_PRJ_MediaProcess != value)
                {
                    ReportPropertyChanging("PRJ_MediaProcess");
                    _PRJ_MediaProcess = value;
                    ReportPropertyChanged("PRJ_MediaProcess");
                }
            }
        }
        private string _PRJ_MediaProcess;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaRootDirectory
        {
            get { return _PRJ_MediaRootDirectory; }
            set
            {
                if (_PRJ_MediaRootDirectory != value)
                {
                    ReportPropertyChanging("PRJ_MediaRootDirectory");
                    _PRJ_MediaRootDirectory = value;
                    ReportPropertyChanged("PRJ_MediaRootDirectory");
                }
            }
        }
        private string _PRJ_MediaRootDirectory;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaUser
        {
            get { return _PRJ_MediaUser; }
            set
            {
                if (_PRJ_MediaUser != value)
                {
                    ReportPropertyChanging("PRJ_MediaUser");
                    _PRJ_MediaUser = value;
                    ReportPropertyChanged("PRJ_MediaUser");
                }
            }
        }
        private string _PRJ_MediaUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaPassword
        {
            get { return _PRJ_MediaPassword; }
            set
            {
                if (_PRJ_MediaPassword != value)
                {
                    ReportPropertyChanging("PRJ_MediaPassword");
                    _PRJ_MediaPassword = value;
                    ReportPropertyChanged("PRJ_MediaPassword");
                }
            }
        }
        private string _PRJ_MediaPassword;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PRJ_MediaEncrypted
        {
            get { return _PRJ_MediaEncrypted; }
            set
            {
                if (_PRJ_MediaEncrypted != value)
                {
                    ReportPropertyChanging("PRJ_MediaEncrypted");
                    _PRJ_MediaEncrypted = value;
                    ReportPropertyChanged("PRJ_MediaEncrypted");
                }
            }
        }
        private bool? _PRJ_MediaEncrypted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PRJ_MediaHostDir_REF
        {
            get { return _PRJ_MediaHostDir_REF; }
            set
            {
                if (_PRJ_MediaHostDir_REF != value)
                {
                    ReportPropertyChanging("PRJ_MediaHostDir_REF");
                    _PRJ_MediaHostDir_REF = value;
                    ReportPropertyChanged("PRJ_MediaHostDir_REF");
                }
            }
        }
        private Guid? _PRJ_MediaHostDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_MediaNaming
        {
            get { return _PRJ_MediaNaming; }
            set
            {
                if (_PRJ_MediaNaming != value)
                {
                    ReportPropertyChanging("PRJ_MediaNaming");
                    _PRJ_MediaNaming = value;
                    ReportPropertyChanged("PRJ_MediaNaming");
                }
            }
        }
        private string _PRJ_MediaNaming;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PRJ_WebLink
        {
            get { return _PRJ_WebLink; }
            set
            {
                if (_PRJ_WebLink != value)
                {
                    ReportPropertyChanging("PRJ_WebLink");
                    _PRJ_WebLink = value;
                    ReportPropertyChanged("PRJ_WebLink");
                }
            }
        }
        private string _PRJ_WebLink;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? PRJ_Control
        {
            get { return _PRJ_Control; }
            set
            {
                if (_PRJ_Control != value)
                {
                    ReportPropertyChanging("PRJ_Control");
                    _PRJ_Control = value;
                    ReportPropertyChanged("PRJ_Control");
                }
            }
        }
        private long? _PRJ_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PRJ_SysData
        {
            get { return _PRJ_SysData; }
            set
            {
                if (_PRJ_SysData != value)
                {
                    ReportPropertyChanging("PRJ_SysData");
                    _PRJ_SysData = value;
                    ReportPropertyChanged("PRJ_SysData");
                }
            }
        }
        private decimal? _PRJ_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? PRJ_SysControl
        {
            get { return _PRJ_SysControl; }
            set
            {
                if (_PRJ_SysControl != value)
                {
                    ReportPropertyChanging("PRJ_SysControl");
                    _PRJ_SysControl = value;
                    ReportPropertyChanged("PRJ_SysControl");
                }
            }
        }
        private long? _PRJ_SysControl;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PRJ_Deleted
        {
            get { return _PRJ_Deleted; }
            set
            {
                if (_PRJ_Deleted != value)
                {
                    ReportPropertyChanging("PRJ_Deleted");
                    _PRJ_Deleted = value;
                    ReportPropertyChanged("PRJ_Deleted");
                }
            }
        }
        private DateTime? _PRJ_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PRJ_TimeStamp
        {
            get { return _PRJ_TimeStamp; }
            set
            {
                if (_PRJ_TimeStamp != value)
                {
                    ReportPropertyChanging("PRJ_TimeStamp");
                    _PRJ_TimeStamp = value;
                    ReportPropertyChanged("PRJ_TimeStamp");
                }
            }
        }
        private DateTime? _PRJ_TimeStamp;
    }
}
