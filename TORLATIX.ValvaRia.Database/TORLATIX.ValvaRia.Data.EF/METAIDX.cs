// Generated from the METAIDX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>METAIDX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "METAIDX")]
    [Serializable]
    public partial class METAIDX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MI_PK
        {
            get { return _MI_PK; }
            set
            {
                if (_MI_PK != value)
                {
                    ReportPropertyChanging("MI_PK");
                    _MI_PK = value;
                    ReportPropertyChanged("MI_PK");
                }
            }
        }
        private Guid _MI_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx1
        {
            get { return _MI_ObjectIdx1; }
            set
            {
                if (_MI_ObjectIdx1 != value)
                {
                    ReportPropertyChanging("MI_ObjectIdx1");
                    _MI_ObjectIdx1 = value;
                    ReportPropertyChanged("MI_ObjectIdx1");
                }
            }
        }
        private string _MI_ObjectIdx1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx2
        {
            get { return _MI_ObjectIdx2; }
            set
            {
                if (_MI_ObjectIdx2 != value)
                {
                    ReportPropertyChanging("MI_ObjectIdx2");
                    _MI_ObjectIdx2 = value;
                    ReportPropertyChanged("MI_ObjectIdx2");
                }
            }
        }
        private string _MI_ObjectIdx2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx3
        {
            get { return _MI_ObjectIdx3; }
            set
            {
                if (_MI_ObjectIdx3 != value)
                {
                    ReportPropertyChanging("MI_ObjectIdx3");
                    _MI_ObjectIdx3 = value;
                    ReportPropertyChanged("MI_ObjectIdx3");
                }
            }
        }
        private string _MI_ObjectIdx3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx4
        {
            get { return _MI_ObjectIdx4; }
            set
            {
                if (_MI_ObjectIdx4 != value)
                {
                    ReportPropertyChanging("MI_ObjectIdx4");
                    _MI_ObjectIdx4 = value;
                    ReportPropertyChanged("MI_ObjectIdx4");
                }
            }
        }
        private string _MI_ObjectIdx4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx5
        {
            get { return _MI_ObjectIdx5; }
            set
            {
                if (_MI_ObjectIdx5 != value)
                {
                    ReportPropertyChanging("MI_ObjectIdx5");
                    _MI_ObjectIdx5 = value;
                    ReportPropertyChanged("MI_ObjectIdx5");
                }
            }
        }
        private string _MI_ObjectIdx5;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx6
        {
            get { return _MI_ObjectIdx6; }
            set
            {
                if (_MI_ObjectIdx6 != value)
                {
                    ReportPropertyChanging("MI_ObjectIdx6");
                    _MI_ObjectIdx6 = value;
                    ReportPropertyChanged("MI_ObjectIdx6");
                }
            }
        }
        private string _MI_ObjectIdx6;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx7
        {
            get { return _MI_ObjectIdx7; }
            set
            {
                if (_MI_ObjectIdx7 != value)
                {
                    ReportPropertyChanging("MI_ObjectIdx7");
                    _MI_ObjectIdx7 = value;
                    ReportPropertyChanged("MI_ObjectIdx7");
                }
            }
        }
        private string _MI_ObjectIdx7;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx8
        {
            get { return _MI_ObjectIdx8; }
            set
            {
                if (_MI_ObjectIdx8 != value)
                {
                    ReportPropertyChanging("MI_ObjectIdx8");
                    _MI_ObjectIdx8 = value;
                    ReportPropertyChanged("MI_ObjectIdx8");
                }
            }
        }
        private string _MI_ObjectIdx8;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdx9
        {
            get { return _MI_ObjectIdx9; }
            set
            {
                if (_MI_ObjectIdx9 != value)
                {
                    ReportPropertyChanging("MI_ObjectIdx9");
                    _MI_ObjectIdx9 = value;
                    ReportPropertyChanged("MI_ObjectIdx9");
                }
            }
        }
        private string _MI_ObjectIdx9;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_ObjectIdxA
        {
            get { return _MI_ObjectIdxA; }
            set
            {
                if (_MI_ObjectIdxA != value)
                {
                    ReportPropertyChanging("MI_ObjectIdxA");
                    _MI_ObjectIdxA = value;
                    ReportPropertyChanged("MI_ObjectIdxA");
                }
            }
        }
        private DateTime? _MI_ObjectIdxA;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MI_ObjectIdxB
        {
            get { return _MI_ObjectIdxB; }
            set
            {
                if (_MI_ObjectIdxB != value)
                {
                    ReportPropertyChanging("MI_ObjectIdxB");
                    _MI_ObjectIdxB = value;
                    ReportPropertyChanged("MI_ObjectIdxB");
                }
            }
        }
        private int? _MI_ObjectIdxB;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_ObjectIdxC
        {
            get { return _MI_ObjectIdxC; }
            set
            {
                if (_MI_ObjectIdxC != value)
                {
                    ReportPropertyChanging("MI_ObjectIdxC");
                    _MI_ObjectIdxC = value;
                    ReportPropertyChanged("MI_ObjectIdxC");
                }
            }
        }
        private decimal? _MI_ObjectIdxC;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_ObjectIdxD
        {
            get { return _MI_ObjectIdxD; }
            set
            {
                if (_MI_ObjectIdxD != value)
                {
                    ReportPropertyChanging("MI_ObjectIdxD");
                    _MI_ObjectIdxD = value;
                    ReportPropertyChanged("MI_ObjectIdxD");
                }
            }
        }
        private decimal? _MI_ObjectIdxD;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObjectIdxM
        {
            get { return _MI_ObjectIdxM; }
            set
            {
                if (_MI_ObjectIdxM != value)
                {
                    ReportPropertyChanging("MI_ObjectIdxM");
                    _MI_ObjectIdxM = value;
                    ReportPropertyChanged("MI_ObjectIdxM");
                }
            }
        }
        private string _MI_ObjectIdxM;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_ObjectTableDir_REF
        {
            get { return _MI_ObjectTableDir_REF; }
            set
            {
                if (_MI_ObjectTableDir_REF != value)
                {
                    ReportPropertyChanging("MI_ObjectTableDir_REF");
                    _MI_ObjectTableDir_REF = value;
                    ReportPropertyChanged("MI_ObjectTableDir_REF");
                }
            }
        }
        private Guid? _MI_ObjectTableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_Object_REF
        {
            get { return _MI_Object_REF; }
            set
            {
                if (_MI_Object_REF != value)
                {
                    ReportPropertyChanging("MI_Object_REF");
                    _MI_Object_REF = value;
                    ReportPropertyChanged("MI_Object_REF");
                }
            }
        }
        private Guid? _MI_Object_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx1
        {
            get { return _MI_InspIdx1; }
            set
            {
                if (_MI_InspIdx1 != value)
                {
                    ReportPropertyChanging("MI_InspIdx1");
                    _MI_InspIdx1 = value;
                    ReportPropertyChanged("MI_InspIdx1");
                }
            }
        }
        private string _MI_InspIdx1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx2
        {
            get { return _MI_InspIdx2; }
            set
            {
                if (_MI_InspIdx2 != value)
                {
                    ReportPropertyChanging("MI_InspIdx2");
                    _MI_InspIdx2 = value;
                    ReportPropertyChanged("MI_InspIdx2");
                }
            }
        }
        private string _MI_InspIdx2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx3
        {
            get { return _MI_InspIdx3; }
            set
            {
                if (_MI_InspIdx3 != value)
                {
                    ReportPropertyChanging("MI_InspIdx3");
                    _MI_InspIdx3 = value;
                    ReportPropertyChanged("MI_InspIdx3");
                }
            }
        }
        private string _MI_InspIdx3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx4
        {
            get { return _MI_InspIdx4; }
            set
            {
                if (_MI_InspIdx4 != value)
                {
                    ReportPropertyChanging("MI_InspIdx4");
                    _MI_InspIdx4 = value;
                    ReportPropertyChanged("MI_InspIdx4");
                }
            }
        }
        private string _MI_InspIdx4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx5
        {
            get { return _MI_InspIdx5; }
            set
            {
                if (_MI_InspIdx5 != value)
                {
                    ReportPropertyChanging("MI_InspIdx5");
                    _MI_InspIdx5 = value;
                    ReportPropertyChanged("MI_InspIdx5");
                }
            }
        }
        private string _MI_InspIdx5;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx6
        {
            get { return _MI_InspIdx6; }
            set
            {
                if (_MI_InspIdx6 != value)
                {
                    ReportPropertyChanging("MI_InspIdx6");
                    _MI_InspIdx6 = value;
                    ReportPropertyChanged("MI_InspIdx6");
                }
            }
        }
        private string _MI_InspIdx6;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx7
        {
            get { return _MI_InspIdx7; }
            set
            {
                if (_MI_InspIdx7 != value)
                {
                    ReportPropertyChanging("MI_InspIdx7");
                    _MI_InspIdx7 = value;
                    ReportPropertyChanged("MI_InspIdx7");
                }
            }
        }
        private string _MI_InspIdx7;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx8
        {
            get { return _MI_InspIdx8; }
            set
            {
                if (_MI_InspIdx8 != value)
                {
                    ReportPropertyChanging("MI_InspIdx8");
                    _MI_InspIdx8 = value;
                    ReportPropertyChanged("MI_InspIdx8");
                }
            }
        }
        private string _MI_InspIdx8;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdx9
        {
            get { return _MI_InspIdx9; }
            set
            {
                if (_MI_InspIdx9 != value)
                {
                    ReportPropertyChanging("MI_InspIdx9");
                    _MI_InspIdx9 = value;
                    ReportPropertyChanged("MI_InspIdx9");
                }
            }
        }
        private string _MI_InspIdx9;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_InspIdxA
        {
            get { return _MI_InspIdxA; }
            set
            {
                if (_MI_InspIdxA != value)
                {
                    ReportPropertyChanging("MI_InspIdxA");
                    _MI_InspIdxA = value;
                    ReportPropertyChanged("MI_InspIdxA");
                }
            }
        }
        private DateTime? _MI_InspIdxA;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_InspIdxB
        {
            get { return _MI_InspIdxB; }
            set
            {
                if (_MI_InspIdxB != value)
                {
                    ReportPropertyChanging("MI_InspIdxB");
                    _MI_InspIdxB = value;
                    ReportPropertyChanged("MI_InspIdxB");
                }
            }
        }
        private DateTime? _MI_InspIdxB;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MI_InspIdxC
        {
            get { return _MI_InspIdxC; }
            set
            {
                if (_MI_InspIdxC != value)
                {
                    ReportPropertyChanging("MI_InspIdxC");
                    _MI_InspIdxC = value;
                    ReportPropertyChanged("MI_InspIdxC");
                }
            }
        }
        private int? _MI_InspIdxC;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_InspIdxD
        {
            get { return _MI_InspIdxD; }
            set
            {
                if (_MI_InspIdxD != value)
                {
                    ReportPropertyChanging("MI_InspIdxD");
                    _MI_InspIdxD = value;
                    ReportPropertyChanged("MI_InspIdxD");
                }
            }
        }
        private decimal? _MI_InspIdxD;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_InspIdxM
        {
            get { return _MI_InspIdxM; }
            set
            {
                if (_MI_InspIdxM != value)
                {
                    ReportPropertyChanging("MI_InspIdxM");
                    _MI_InspIdxM = value;
                    ReportPropertyChanged("MI_InspIdxM");
                }
            }
        }
        private string _MI_InspIdxM;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_InspTableDir_REF
        {
            get { return _MI_InspTableDir_REF; }
            set
            {
                if (_MI_InspTableDir_REF != value)
                {
                    ReportPropertyChanging("MI_InspTableDir_REF");
                    _MI_InspTableDir_REF = value;
                    ReportPropertyChanged("MI_InspTableDir_REF");
                }
            }
        }
        private Guid? _MI_InspTableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_Insp_REF
        {
            get { return _MI_Insp_REF; }
            set
            {
                if (_MI_Insp_REF != value)
                {
                    ReportPropertyChanging("MI_Insp_REF");
                    _MI_Insp_REF = value;
                    ReportPropertyChanged("MI_Insp_REF");
                }
            }
        }
        private Guid? _MI_Insp_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObsIdx1
        {
            get { return _MI_ObsIdx1; }
            set
            {
                if (_MI_ObsIdx1 != value)
                {
                    ReportPropertyChanging("MI_ObsIdx1");
                    _MI_ObsIdx1 = value;
                    ReportPropertyChanged("MI_ObsIdx1");
                }
            }
        }
        private string _MI_ObsIdx1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObsIdx2
        {
            get { return _MI_ObsIdx2; }
            set
            {
                if (_MI_ObsIdx2 != value)
                {
                    ReportPropertyChanging("MI_ObsIdx2");
                    _MI_ObsIdx2 = value;
                    ReportPropertyChanged("MI_ObsIdx2");
                }
            }
        }
        private string _MI_ObsIdx2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObsIdx3
        {
            get { return _MI_ObsIdx3; }
            set
            {
                if (_MI_ObsIdx3 != value)
                {
                    ReportPropertyChanging("MI_ObsIdx3");
                    _MI_ObsIdx3 = value;
                    ReportPropertyChanged("MI_ObsIdx3");
                }
            }
        }
        private string _MI_ObsIdx3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObsIdx4
        {
            get { return _MI_ObsIdx4; }
            set
            {
                if (_MI_ObsIdx4 != value)
                {
                    ReportPropertyChanging("MI_ObsIdx4");
                    _MI_ObsIdx4 = value;
                    ReportPropertyChanged("MI_ObsIdx4");
                }
            }
        }
        private string _MI_ObsIdx4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObsIdx5
        {
            get { return _MI_ObsIdx5; }
            set
            {
                if (_MI_ObsIdx5 != value)
                {
                    ReportPropertyChanging("MI_ObsIdx5");
                    _MI_ObsIdx5 = value;
                    ReportPropertyChanged("MI_ObsIdx5");
                }
            }
        }
        private string _MI_ObsIdx5;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MI_ObsIdxA
        {
            get { return _MI_ObsIdxA; }
            set
            {
                if (_MI_ObsIdxA != value)
                {
                    ReportPropertyChanging("MI_ObsIdxA");
                    _MI_ObsIdxA = value;
                    ReportPropertyChanged("MI_ObsIdxA");
                }
            }
        }
        private int? _MI_ObsIdxA;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_ObsIdxB
        {
            get { return _MI_ObsIdxB; }
            set
            {
                if (_MI_ObsIdxB != value)
                {
                    ReportPropertyChanging("MI_ObsIdxB");
                    _MI_ObsIdxB = value;
                    ReportPropertyChanged("MI_ObsIdxB");
                }
            }
        }
        private decimal? _MI_ObsIdxB;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_ObsIdxC
        {
            get { return _MI_ObsIdxC; }
            set
            {
                if (_MI_ObsIdxC != value)
                {
                    ReportPropertyChanging("MI_ObsIdxC");
                    _MI_ObsIdxC = value;
                    ReportPropertyChanged("MI_ObsIdxC");
                }
            }
        }
        private decimal? _MI_ObsIdxC;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_ObsIdxD
        {
            get { return _MI_ObsIdxD; }
            set
            {
                if (_MI_ObsIdxD != value)
                {
                    ReportPropertyChanging("MI_ObsIdxD");
                    _MI_ObsIdxD = value;
                    ReportPropertyChanged("MI_ObsIdxD");
                }
            }
        }
        private decimal? _MI_ObsIdxD;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ObsIdxM
        {
            get { return _MI_ObsIdxM; }
            set
            {
                if (_MI_ObsIdxM != value)
                {
                    ReportPropertyChanging("MI_ObsIdxM");
                    _MI_ObsIdxM = value;
                    ReportPropertyChanged("MI_ObsIdxM");
                }
            }
        }
        private string _MI_ObsIdxM;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_ObsTableDir_REF
        {
            get { return _MI_ObsTableDir_REF; }
            set
            {
                if (_MI_ObsTableDir_REF != value)
                {
                    ReportPropertyChanging("MI_ObsTableDir_REF");
                    _MI_ObsTableDir_REF = value;
                    ReportPropertyChanged("MI_ObsTableDir_REF");
                }
            }
        }
        private Guid? _MI_ObsTableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_Obs_REF
        {
            get { return _MI_Obs_REF; }
            set
            {
                if (_MI_Obs_REF != value)
                {
                    ReportPropertyChanging("MI_Obs_REF");
                    _MI_Obs_REF = value;
                    ReportPropertyChanged("MI_Obs_REF");
                }
            }
        }
        private Guid? _MI_Obs_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_ProjDir_REF
        {
            get { return _MI_ProjDir_REF; }
            set
            {
                if (_MI_ProjDir_REF != value)
                {
                    ReportPropertyChanging("MI_ProjDir_REF");
                    _MI_ProjDir_REF = value;
                    ReportPropertyChanged("MI_ProjDir_REF");
                }
            }
        }
        private Guid? _MI_ProjDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_Project_REF
        {
            get { return _MI_Project_REF; }
            set
            {
                if (_MI_Project_REF != value)
                {
                    ReportPropertyChanging("MI_Project_REF");
                    _MI_Project_REF = value;
                    ReportPropertyChanged("MI_Project_REF");
                }
            }
        }
        private Guid? _MI_Project_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ProjectVersion
        {
            get { return _MI_ProjectVersion; }
            set
            {
                if (_MI_ProjectVersion != value)
                {
                    ReportPropertyChanging("MI_ProjectVersion");
                    _MI_ProjectVersion = value;
                    ReportPropertyChanged("MI_ProjectVersion");
                }
            }
        }
        private string _MI_ProjectVersion;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ProjectType
        {
            get { return _MI_ProjectType; }
            set
            {
                if (_MI_ProjectType != value)
                {
                    ReportPropertyChanging("MI_ProjectType");
                    _MI_ProjectType = value;
                    ReportPropertyChanged("MI_ProjectType");
                }
            }
        }
        private string _MI_ProjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? MI_ProjectUsage
        {
            get { return _MI_ProjectUsage; }
            set
            {
                if (_MI_ProjectUsage != value)
                {
                    ReportPropertyChanging("MI_ProjectUsage");
                    _MI_ProjectUsage = value;
                    ReportPropertyChanged("MI_ProjectUsage");
                }
            }
        }
        private long? _MI_ProjectUsage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? MI_ProjectStatus
        {
            get { return _MI_ProjectStatus; }
            set
            {
                if (_MI_ProjectStatus != value)
                {
                    ReportPropertyChanging("MI_ProjectStatus");
                    _MI_ProjectStatus = value;
                    ReportPropertyChanged("MI_ProjectStatus");
                }
            }
        }
        private long? _MI_ProjectStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_DatabaseKey
        {
            get { return _MI_DatabaseKey; }
            set
            {
                if (_MI_DatabaseKey != value)
                {
                    ReportPropertyChanging("MI_DatabaseKey");
                    _MI_DatabaseKey = value;
                    ReportPropertyChanged("MI_DatabaseKey");
                }
            }
        }
        private string _MI_DatabaseKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_DatabaseType
        {
            get { return _MI_DatabaseType; }
            set
            {
                if (_MI_DatabaseType != value)
                {
                    ReportPropertyChanging("MI_DatabaseType");
                    _MI_DatabaseType = value;
                    ReportPropertyChanged("MI_DatabaseType");
                }
            }
        }
        private string _MI_DatabaseType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MI_Authentication
        {
            get { return _MI_Authentication; }
            set
            {
                if (_MI_Authentication != value)
                {
                    ReportPropertyChanging("MI_Authentication");
                    _MI_Authentication = value;
                    ReportPropertyChanged("MI_Authentication");
                }
            }
        }
        private int? _MI_Authentication;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_ServerOrPath
        {
            get { return _MI_ServerOrPath; }
            set
            {
                if (_MI_ServerOrPath != value)
                {
                    ReportPropertyChanging("MI_ServerOrPath");
                    _MI_ServerOrPath = value;
                    ReportPropertyChanged("MI_ServerOrPath");
                }
            }
        }
        private string _MI_ServerOrPath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_Port
        {
            get { return _MI_Port; }
            set
            {
                if (_MI_Port != value)
                {
                    ReportPropertyChanging("MI_Port");
                    _MI_Port = value;
                    ReportPropertyChanged("MI_Port");
                }
            }
        }
        private string _MI_Port;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_Service
        {
            get { return _MI_Service; }
            set
            {
                if (_MI_Service != value)
                {
                    ReportPropertyChanging("MI_Service");
                    _MI_Service = value;
                    ReportPropertyChanged("MI_Service");
                }
            }
        }
        private string _MI_Service;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_Database
        {
            get { return _MI_Database; }
            set
            {
                if (_MI_Database != value)
                {
                    ReportPropertyChanging("MI_Database");
                    _MI_Database = value;
                    ReportPropertyChanged("MI_Database");
                }
            }
        }
        private string _MI_Database;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_DatabaseOption
        {
            get { return _MI_DatabaseOption; }
            set
            {
                if (_MI_DatabaseOption != value)
                {
                    ReportPropertyChanging("MI_DatabaseOption");
                    _MI_DatabaseOption = value;
                    ReportPropertyChanged("MI_DatabaseOption");
                }
            }
        }
        private string _MI_DatabaseOption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_User
        {
            get { return _MI_User; }
            set
            {
                if (_MI_User != value)
                {
                    ReportPropertyChanging("MI_User");
                    _MI_User = value;
                    ReportPropertyChanged("MI_User");
                }
            }
        }
        private string _MI_User;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_Password
        {
            get { return _MI_Password; }
            set
            {
                if (_MI_Password != value)
                {
                    ReportPropertyChanging("MI_Password");
                    _MI_Password = value;
                    ReportPropertyChanged("MI_Password");
                }
            }
        }
        private string _MI_Password;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? MI_Encrypted
        {
            get { return _MI_Encrypted; }
            set
            {
                if (_MI_Encrypted != value)
                {
                    ReportPropertyChanging("MI_Encrypted");
                    _MI_Encrypted = value;
                    ReportPropertyChanged("MI_Encrypted");
                }
            }
        }
        private bool? _MI_Encrypted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_HostDir_REF
        {
            get { return _MI_HostDir_REF; }
            set
            {
                if (_MI_HostDir_REF != value)
                {
                    ReportPropertyChanging("MI_HostDir_REF");
                    _MI_HostDir_REF = value;
                    ReportPropertyChanged("MI_HostDir_REF");
                }
            }
        }
        private Guid? _MI_HostDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? MI_Control
        {
            get { return _MI_Control; }
            set
            {
                if (_MI_Control != value)
                {
                    ReportPropertyChanging("MI_Control");
                    _MI_Control = value;
                    ReportPropertyChanged("MI_Control");
                }
            }
        }
        private long? _MI_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_FromSource
        {
            get { return _MI_FromSource; }
            set
            {
                if (_MI_FromSource != value)
                {
                    ReportPropertyChanging("MI_FromSource");
                    _MI_FromSource = value;
                    ReportPropertyChanged("MI_FromSource");
                }
            }
        }
        private string _MI_FromSource;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_IndexCreated
        {
            get { return _MI_IndexCreated; }
            set
            {
                if (_MI_IndexCreated != value)
                {
                    ReportPropertyChanging("MI_IndexCreated");
                    _MI_IndexCreated = value;
                    ReportPropertyChanged("MI_IndexCreated");
                }
            }
        }
        private DateTime? _MI_IndexCreated;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_IndexUpdated
        {
            get { return _MI_IndexUpdated; }
            set
            {
                if (_MI_IndexUpdated != value)
                {
                    ReportPropertyChanging("MI_IndexUpdated");
                    _MI_IndexUpdated = value;
                    ReportPropertyChanged("MI_IndexUpdated");
                }
            }
        }
        private DateTime? _MI_IndexUpdated;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? MI_IndexActiv
        {
            get { return _MI_IndexActiv; }
            set
            {
                if (_MI_IndexActiv != value)
                {
                    ReportPropertyChanging("MI_IndexActiv");
                    _MI_IndexActiv = value;
                    ReportPropertyChanged("MI_IndexActiv");
                }
            }
        }
        private bool? _MI_IndexActiv;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? MI_OnReIndex
        {
            get { return _MI_OnReIndex; }
            set
            {
                if (_MI_OnReIndex != value)
                {
                    ReportPropertyChanging("MI_OnReIndex");
                    _MI_OnReIndex = value;
                    ReportPropertyChanged("MI_OnReIndex");
                }
            }
        }
        private bool? _MI_OnReIndex;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_UpdatedBy
        {
            get { return _MI_UpdatedBy; }
            set
            {
                if (_MI_UpdatedBy != value)
                {
                    ReportPropertyChanging("MI_UpdatedBy");
                    _MI_UpdatedBy = value;
                    ReportPropertyChanged("MI_UpdatedBy");
                }
            }
        }
        private string _MI_UpdatedBy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_FromWorkstation
        {
            get { return _MI_FromWorkstation; }
            set
            {
                if (_MI_FromWorkstation != value)
                {
                    ReportPropertyChanging("MI_FromWorkstation");
                    _MI_FromWorkstation = value;
                    ReportPropertyChanged("MI_FromWorkstation");
                }
            }
        }
        private string _MI_FromWorkstation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_Foreign_REF
        {
            get { return _MI_Foreign_REF; }
            set
            {
                if (_MI_Foreign_REF != value)
                {
                    ReportPropertyChanging("MI_Foreign_REF");
                    _MI_Foreign_REF = value;
                    ReportPropertyChanged("MI_Foreign_REF");
                }
            }
        }
        private string _MI_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MI_SortOrder
        {
            get { return _MI_SortOrder; }
            set
            {
                if (_MI_SortOrder != value)
                {
                    ReportPropertyChanging("MI_SortOrder");
                    _MI_SortOrder = value;
                    ReportPropertyChanged("MI_SortOrder");
                }
            }
        }
        private int? _MI_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_SysData
        {
            get { return _MI_SysData; }
            set
            {
                if (_MI_SysData != value)
                {
                    ReportPropertyChanging("MI_SysData");
                    _MI_SysData = value;
                    ReportPropertyChanged("MI_SysData");
                }
            }
        }
        private decimal? _MI_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_Deleted
        {
            get { return _MI_Deleted; }
            set
            {
                if (_MI_Deleted != value)
                {
                    ReportPropertyChanging("MI_Deleted");
                    _MI_Deleted = value;
                    ReportPropertyChanged("MI_Deleted");
                }
            }
        }
        private DateTime? _MI_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_TimeStamp
        {
            get { return _MI_TimeStamp; }
            set
            {
                if (_MI_TimeStamp != value)
                {
                    ReportPropertyChanging("MI_TimeStamp");
                    _MI_TimeStamp = value;
                    ReportPropertyChanged("MI_TimeStamp");
                }
            }
        }
        private DateTime? _MI_TimeStamp;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_JobPosIdx1
        {
            get { return _MI_JobPosIdx1; }
            set
            {
                if (_MI_JobPosIdx1 != value)
                {
                    ReportPropertyChanging("MI_JobPosIdx1");
                    _MI_JobPosIdx1 = value;
                    ReportPropertyChanged("MI_JobPosIdx1");
                }
            }
        }
        private string _MI_JobPosIdx1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_JobPosIdx2
        {
            get { return _MI_JobPosIdx2; }
            set
            {
                if (_MI_JobPosIdx2 != value)
                {
                    ReportPropertyChanging("MI_JobPosIdx2");
                    _MI_JobPosIdx2 = value;
                    ReportPropertyChanged("MI_JobPosIdx2");
                }
            }
        }
        private string _MI_JobPosIdx2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_JobPosIdx3
        {
            get { return _MI_JobPosIdx3; }
            set
            {
                if (_MI_JobPosIdx3 != value)
                {
                    ReportPropertyChanging("MI_JobPosIdx3");
                    _MI_JobPosIdx3 = value;
                    ReportPropertyChanged("MI_JobPosIdx3");
                }
            }
        }
        private string _MI_JobPosIdx3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_JobPosIdx4
        {
            get { return _MI_JobPosIdx4; }
            set
            {
                if (_MI_JobPosIdx4 != value)
                {
                    ReportPropertyChanging("MI_JobPosIdx4");
                    _MI_JobPosIdx4 = value;
                    ReportPropertyChanged("MI_JobPosIdx4");
                }
            }
        }
        private string _MI_JobPosIdx4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_JobPosIdx5
        {
            get { return _MI_JobPosIdx5; }
            set
            {
                if (_MI_JobPosIdx5 != value)
                {
                    ReportPropertyChanging("MI_JobPosIdx5");
                    _MI_JobPosIdx5 = value;
                    ReportPropertyChanged("MI_JobPosIdx5");
                }
            }
        }
        private string _MI_JobPosIdx5;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MI_JobPosIdxA
        {
            get { return _MI_JobPosIdxA; }
            set
            {
                if (_MI_JobPosIdxA != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxA");
                    _MI_JobPosIdxA = value;
                    ReportPropertyChanged("MI_JobPosIdxA");
                }
            }
        }
        private int? _MI_JobPosIdxA;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxB
        {
            get { return _MI_JobPosIdxB; }
            set
            {
                if (_MI_JobPosIdxB != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxB");
                    _MI_JobPosIdxB = value;
                    ReportPropertyChanged("MI_JobPosIdxB");
                }
            }
        }
        private decimal? _MI_JobPosIdxB;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxC
        {
            get { return _MI_JobPosIdxC; }
            set
            {
                if (_MI_JobPosIdxC != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxC");
                    _MI_JobPosIdxC = value;
                    ReportPropertyChanged("MI_JobPosIdxC");
                }
            }
        }
        private decimal? _MI_JobPosIdxC;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxD
        {
            get { return _MI_JobPosIdxD; }
            set
            {
                if (_MI_JobPosIdxD != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxD");
                    _MI_JobPosIdxD = value;
                    ReportPropertyChanged("MI_JobPosIdxD");
                }
            }
        }
        private decimal? _MI_JobPosIdxD;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxE
        {
            get { return _MI_JobPosIdxE; }
            set
            {
                if (_MI_JobPosIdxE != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxE");
                    _MI_JobPosIdxE = value;
                    ReportPropertyChanged("MI_JobPosIdxE");
                }
            }
        }
        private decimal? _MI_JobPosIdxE;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxF
        {
            get { return _MI_JobPosIdxF; }
            set
            {
                if (_MI_JobPosIdxF != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxF");
                    _MI_JobPosIdxF = value;
                    ReportPropertyChanged("MI_JobPosIdxF");
                }
            }
        }
        private decimal? _MI_JobPosIdxF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxG
        {
            get { return _MI_JobPosIdxG; }
            set
            {
                if (_MI_JobPosIdxG != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxG");
                    _MI_JobPosIdxG = value;
                    ReportPropertyChanged("MI_JobPosIdxG");
                }
            }
        }
        private decimal? _MI_JobPosIdxG;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxH
        {
            get { return _MI_JobPosIdxH; }
            set
            {
                if (_MI_JobPosIdxH != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxH");
                    _MI_JobPosIdxH = value;
                    ReportPropertyChanged("MI_JobPosIdxH");
                }
            }
        }
        private decimal? _MI_JobPosIdxH;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxI
        {
            get { return _MI_JobPosIdxI; }
            set
            {
                if (_MI_JobPosIdxI != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxI");
                    _MI_JobPosIdxI = value;
                    ReportPropertyChanged("MI_JobPosIdxI");
                }
            }
        }
        private decimal? _MI_JobPosIdxI;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxJ
        {
            get { return _MI_JobPosIdxJ; }
            set
            {
                if (_MI_JobPosIdxJ != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxJ");
                    _MI_JobPosIdxJ = value;
                    ReportPropertyChanged("MI_JobPosIdxJ");
                }
            }
        }
        private decimal? _MI_JobPosIdxJ;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxK
        {
            get { return _MI_JobPosIdxK; }
            set
            {
                if (_MI_JobPosIdxK != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxK");
                    _MI_JobPosIdxK = value;
                    ReportPropertyChanged("MI_JobPosIdxK");
                }
            }
        }
        private decimal? _MI_JobPosIdxK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MI_JobPosIdxL
        {
            get { return _MI_JobPosIdxL; }
            set
            {
                if (_MI_JobPosIdxL != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxL");
                    _MI_JobPosIdxL = value;
                    ReportPropertyChanged("MI_JobPosIdxL");
                }
            }
        }
        private decimal? _MI_JobPosIdxL;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MI_JobPosIdxM
        {
            get { return _MI_JobPosIdxM; }
            set
            {
                if (_MI_JobPosIdxM != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxM");
                    _MI_JobPosIdxM = value;
                    ReportPropertyChanged("MI_JobPosIdxM");
                }
            }
        }
        private string _MI_JobPosIdxM;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_JobPosTableDir_REF
        {
            get { return _MI_JobPosTableDir_REF; }
            set
            {
                if (_MI_JobPosTableDir_REF != value)
                {
                    ReportPropertyChanging("MI_JobPosTableDir_REF");
                    _MI_JobPosTableDir_REF = value;
                    ReportPropertyChanged("MI_JobPosTableDir_REF");
                }
            }
        }
        private Guid? _MI_JobPosTableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_JobPos_REF
        {
            get { return _MI_JobPos_REF; }
            set
            {
                if (_MI_JobPos_REF != value)
                {
                    ReportPropertyChanging("MI_JobPos_REF");
                    _MI_JobPos_REF = value;
                    ReportPropertyChanged("MI_JobPos_REF");
                }
            }
        }
        private Guid? _MI_JobPos_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MI_JobVar_REF
        {
            get { return _MI_JobVar_REF; }
            set
            {
                if (_MI_JobVar_REF != value)
                {
                    ReportPropertyChanging("MI_JobVar_REF");
                    _MI_JobVar_REF = value;
                    ReportPropertyChanged("MI_JobVar_REF");
                }
            }
        }
        private Guid? _MI_JobVar_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_JobPosIdxX
        {
            get { return _MI_JobPosIdxX; }
            set
            {
                if (_MI_JobPosIdxX != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxX");
                    _MI_JobPosIdxX = value;
                    ReportPropertyChanged("MI_JobPosIdxX");
                }
            }
        }
        private DateTime? _MI_JobPosIdxX;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_JobPosIdxY
        {
            get { return _MI_JobPosIdxY; }
            set
            {
                if (_MI_JobPosIdxY != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxY");
                    _MI_JobPosIdxY = value;
                    ReportPropertyChanged("MI_JobPosIdxY");
                }
            }
        }
        private DateTime? _MI_JobPosIdxY;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MI_JobPosIdxZ
        {
            get { return _MI_JobPosIdxZ; }
            set
            {
                if (_MI_JobPosIdxZ != value)
                {
                    ReportPropertyChanging("MI_JobPosIdxZ");
                    _MI_JobPosIdxZ = value;
                    ReportPropertyChanged("MI_JobPosIdxZ");
                }
            }
        }
        private DateTime? _MI_JobPosIdxZ;
    }
}
