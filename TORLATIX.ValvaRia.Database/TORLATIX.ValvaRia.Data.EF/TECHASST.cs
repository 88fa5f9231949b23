// Generated from the TECHASST table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>TECHASST row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "TECHASST")]
    [Serializable]
    public partial class TECHASST : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid TEA_PK
        {
            get { return _TEA_PK; }
            set
            {
                if (_TEA_PK != value)
                {
                    ReportPropertyChanging("TEA_PK");
                    _TEA_PK = value;
                    ReportPropertyChanged("TEA_PK");
                }
            }
        }
        private Guid _TEA_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TEA_TechAsst_REF
        {
            get { return _TEA_TechAsst_REF; }
            set
            {
                if (_TEA_TechAsst_REF != value)
                {
                    ReportPropertyChanging("TEA_TechAsst_REF");
                    _TEA_TechAsst_REF = value;
                    ReportPropertyChanged("TEA_TechAsst_REF");
                }
            }
        }
        private Guid? _TEA_TechAsst_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_ObjectKey
        {
            get { return _TEA_ObjectKey; }
            set
            {
                if (_TEA_ObjectKey != value)
                {
                    ReportPropertyChanging("TEA_ObjectKey");
                    _TEA_ObjectKey = value;
                    ReportPropertyChanged("TEA_ObjectKey");
                }
            }
        }
        private string _TEA_ObjectKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_ObjectType
        {
            get { return _TEA_ObjectType; }
            set
            {
                if (_TEA_ObjectType != value)
                {
                    ReportPropertyChanging("TEA_ObjectType");
                    _TEA_ObjectType = value;
                    ReportPropertyChanged("TEA_ObjectType");
                }
            }
        }
        private string _TEA_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_OldObjectType
        {
            get { return _TEA_OldObjectType; }
            set
            {
                if (_TEA_OldObjectType != value)
                {
                    ReportPropertyChanging("TEA_OldObjectType");
                    _TEA_OldObjectType = value;
                    ReportPropertyChanged("TEA_OldObjectType");
                }
            }
        }
        private string _TEA_OldObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_SubObject1
        {
            get { return _TEA_SubObject1; }
            set
            {
                if (_TEA_SubObject1 != value)
                {
                    ReportPropertyChanging("TEA_SubObject1");
                    _TEA_SubObject1 = value;
                    ReportPropertyChanged("TEA_SubObject1");
                }
            }
        }
        private string _TEA_SubObject1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_SubObject2
        {
            get { return _TEA_SubObject2; }
            set
            {
                if (_TEA_SubObject2 != value)
                {
                    ReportPropertyChanging("TEA_SubObject2");
                    _TEA_SubObject2 = value;
                    ReportPropertyChanged("TEA_SubObject2");
                }
            }
        }
        private string _TEA_SubObject2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TEA_Location_REF
        {
            get { return _TEA_Location_REF; }
            set
            {
                if (_TEA_Location_REF != value)
                {
                    ReportPropertyChanging("TEA_Location_REF");
                    _TEA_Location_REF = value;
                    ReportPropertyChanged("TEA_Location_REF");
                }
            }
        }
        private Guid? _TEA_Location_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_LISA_GUID
        {
            get { return _TEA_LISA_GUID; }
            set
            {
                if (_TEA_LISA_GUID != value)
                {
                    ReportPropertyChanging("TEA_LISA_GUID");
                    _TEA_LISA_GUID = value;
                    ReportPropertyChanged("TEA_LISA_GUID");
                }
            }
        }
        private string _TEA_LISA_GUID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_Order_ID
        {
            get { return _TEA_Order_ID; }
            set
            {
                if (_TEA_Order_ID != value)
                {
                    ReportPropertyChanging("TEA_Order_ID");
                    _TEA_Order_ID = value;
                    ReportPropertyChanged("TEA_Order_ID");
                }
            }
        }
        private int? _TEA_Order_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_State
        {
            get { return _TEA_State; }
            set
            {
                if (_TEA_State != value)
                {
                    ReportPropertyChanging("TEA_State");
                    _TEA_State = value;
                    ReportPropertyChanged("TEA_State");
                }
            }
        }
        private string _TEA_State;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_GEOName
        {
            get { return _TEA_GEOName; }
            set
            {
                if (_TEA_GEOName != value)
                {
                    ReportPropertyChanging("TEA_GEOName");
                    _TEA_GEOName = value;
                    ReportPropertyChanged("TEA_GEOName");
                }
            }
        }
        private string _TEA_GEOName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_GEOObject
        {
            get { return _TEA_GEOObject; }
            set
            {
                if (_TEA_GEOObject != value)
                {
                    ReportPropertyChanging("TEA_GEOObject");
                    _TEA_GEOObject = value;
                    ReportPropertyChanged("TEA_GEOObject");
                }
            }
        }
        private int? _TEA_GEOObject;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_GEOSoftware
        {
            get { return _TEA_GEOSoftware; }
            set
            {
                if (_TEA_GEOSoftware != value)
                {
                    ReportPropertyChanging("TEA_GEOSoftware");
                    _TEA_GEOSoftware = value;
                    ReportPropertyChanged("TEA_GEOSoftware");
                }
            }
        }
        private string _TEA_GEOSoftware;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_GEOType
        {
            get { return _TEA_GEOType; }
            set
            {
                if (_TEA_GEOType != value)
                {
                    ReportPropertyChanging("TEA_GEOType");
                    _TEA_GEOType = value;
                    ReportPropertyChanged("TEA_GEOType");
                }
            }
        }
        private string _TEA_GEOType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_Shape_WKT
        {
            get { return _TEA_Shape_WKT; }
            set
            {
                if (_TEA_Shape_WKT != value)
                {
                    ReportPropertyChanging("TEA_Shape_WKT");
                    _TEA_Shape_WKT = value;
                    ReportPropertyChanged("TEA_Shape_WKT");
                }
            }
        }
        private string _TEA_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_PolygonType
        {
            get { return _TEA_PolygonType; }
            set
            {
                if (_TEA_PolygonType != value)
                {
                    ReportPropertyChanging("TEA_PolygonType");
                    _TEA_PolygonType = value;
                    ReportPropertyChanged("TEA_PolygonType");
                }
            }
        }
        private int? _TEA_PolygonType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_YearOfConstruction
        {
            get { return _TEA_YearOfConstruction; }
            set
            {
                if (_TEA_YearOfConstruction != value)
                {
                    ReportPropertyChanging("TEA_YearOfConstruction");
                    _TEA_YearOfConstruction = value;
                    ReportPropertyChanged("TEA_YearOfConstruction");
                }
            }
        }
        private int? _TEA_YearOfConstruction;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_YearOfConstructionText
        {
            get { return _TEA_YearOfConstructionText; }
            set
            {
                if (_TEA_YearOfConstructionText != value)
                {
                    ReportPropertyChanging("TEA_YearOfConstructionText");
                    _TEA_YearOfConstructionText = value;
                    ReportPropertyChanged("TEA_YearOfConstructionText");
                }
            }
        }
        private string _TEA_YearOfConstructionText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_DrainageType
        {
            get { return _TEA_DrainageType; }
            set
            {
                if (_TEA_DrainageType != value)
                {
                    ReportPropertyChanging("TEA_DrainageType");
                    _TEA_DrainageType = value;
                    ReportPropertyChanged("TEA_DrainageType");
                }
            }
        }
        private string _TEA_DrainageType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_SoilType
        {
            get { return _TEA_SoilType; }
            set
            {
                if (_TEA_SoilType != value)
                {
                    ReportPropertyChanging("TEA_SoilType");
                    _TEA_SoilType = value;
                    ReportPropertyChanged("TEA_SoilType");
                }
            }
        }
        private string _TEA_SoilType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? TEA_FloodArea
        {
            get { return _TEA_FloodArea; }
            set
            {
                if (_TEA_FloodArea != value)
                {
                    ReportPropertyChanging("TEA_FloodArea");
                    _TEA_FloodArea = value;
                    ReportPropertyChanged("TEA_FloodArea");
                }
            }
        }
        private bool? _TEA_FloodArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_ProtectionArea
        {
            get { return _TEA_ProtectionArea; }
            set
            {
                if (_TEA_ProtectionArea != value)
                {
                    ReportPropertyChanging("TEA_ProtectionArea");
                    _TEA_ProtectionArea = value;
                    ReportPropertyChanged("TEA_ProtectionArea");
                }
            }
        }
        private string _TEA_ProtectionArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_WasteWaterType
        {
            get { return _TEA_WasteWaterType; }
            set
            {
                if (_TEA_WasteWaterType != value)
                {
                    ReportPropertyChanging("TEA_WasteWaterType");
                    _TEA_WasteWaterType = value;
                    ReportPropertyChanged("TEA_WasteWaterType");
                }
            }
        }
        private string _TEA_WasteWaterType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_GroundWater
        {
            get { return _TEA_GroundWater; }
            set
            {
                if (_TEA_GroundWater != value)
                {
                    ReportPropertyChanging("TEA_GroundWater");
                    _TEA_GroundWater = value;
                    ReportPropertyChanged("TEA_GroundWater");
                }
            }
        }
        private string _TEA_GroundWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_HazardSubstance
        {
            get { return _TEA_HazardSubstance; }
            set
            {
                if (_TEA_HazardSubstance != value)
                {
                    ReportPropertyChanging("TEA_HazardSubstance");
                    _TEA_HazardSubstance = value;
                    ReportPropertyChanged("TEA_HazardSubstance");
                }
            }
        }
        private string _TEA_HazardSubstance;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_RehabType
        {
            get { return _TEA_RehabType; }
            set
            {
                if (_TEA_RehabType != value)
                {
                    ReportPropertyChanging("TEA_RehabType");
                    _TEA_RehabType = value;
                    ReportPropertyChanged("TEA_RehabType");
                }
            }
        }
        private int? _TEA_RehabType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TEA_OverallScore
        {
            get { return _TEA_OverallScore; }
            set
            {
                if (_TEA_OverallScore != value)
                {
                    ReportPropertyChanging("TEA_OverallScore");
                    _TEA_OverallScore = value;
                    ReportPropertyChanged("TEA_OverallScore");
                }
            }
        }
        private decimal? _TEA_OverallScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TEA_OverallGrade
        {
            get { return _TEA_OverallGrade; }
            set
            {
                if (_TEA_OverallGrade != value)
                {
                    ReportPropertyChanging("TEA_OverallGrade");
                    _TEA_OverallGrade = value;
                    ReportPropertyChanged("TEA_OverallGrade");
                }
            }
        }
        private decimal? _TEA_OverallGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_Memo
        {
            get { return _TEA_Memo; }
            set
            {
                if (_TEA_Memo != value)
                {
                    ReportPropertyChanging("TEA_Memo");
                    _TEA_Memo = value;
                    ReportPropertyChanged("TEA_Memo");
                }
            }
        }
        private string _TEA_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_ReqXYAccuracy
        {
            get { return _TEA_ReqXYAccuracy; }
            set
            {
                if (_TEA_ReqXYAccuracy != value)
                {
                    ReportPropertyChanging("TEA_ReqXYAccuracy");
                    _TEA_ReqXYAccuracy = value;
                    ReportPropertyChanged("TEA_ReqXYAccuracy");
                }
            }
        }
        private string _TEA_ReqXYAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_ReqZAccuracy
        {
            get { return _TEA_ReqZAccuracy; }
            set
            {
                if (_TEA_ReqZAccuracy != value)
                {
                    ReportPropertyChanging("TEA_ReqZAccuracy");
                    _TEA_ReqZAccuracy = value;
                    ReportPropertyChanged("TEA_ReqZAccuracy");
                }
            }
        }
        private string _TEA_ReqZAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_FunctionMask
        {
            get { return _TEA_FunctionMask; }
            set
            {
                if (_TEA_FunctionMask != value)
                {
                    ReportPropertyChanging("TEA_FunctionMask");
                    _TEA_FunctionMask = value;
                    ReportPropertyChanged("TEA_FunctionMask");
                }
            }
        }
        private int? _TEA_FunctionMask;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? TEA_IsDefault
        {
            get { return _TEA_IsDefault; }
            set
            {
                if (_TEA_IsDefault != value)
                {
                    ReportPropertyChanging("TEA_IsDefault");
                    _TEA_IsDefault = value;
                    ReportPropertyChanged("TEA_IsDefault");
                }
            }
        }
        private bool? _TEA_IsDefault;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? TEA_ExistMap
        {
            get { return _TEA_ExistMap; }
            set
            {
                if (_TEA_ExistMap != value)
                {
                    ReportPropertyChanging("TEA_ExistMap");
                    _TEA_ExistMap = value;
                    ReportPropertyChanged("TEA_ExistMap");
                }
            }
        }
        private bool? _TEA_ExistMap;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_VVSNumber
        {
            get { return _TEA_VVSNumber; }
            set
            {
                if (_TEA_VVSNumber != value)
                {
                    ReportPropertyChanging("TEA_VVSNumber");
                    _TEA_VVSNumber = value;
                    ReportPropertyChanged("TEA_VVSNumber");
                }
            }
        }
        private string _TEA_VVSNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TEA_Discount
        {
            get { return _TEA_Discount; }
            set
            {
                if (_TEA_Discount != value)
                {
                    ReportPropertyChanging("TEA_Discount");
                    _TEA_Discount = value;
                    ReportPropertyChanged("TEA_Discount");
                }
            }
        }
        private decimal? _TEA_Discount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? TEA_MailMerge
        {
            get { return _TEA_MailMerge; }
            set
            {
                if (_TEA_MailMerge != value)
                {
                    ReportPropertyChanging("TEA_MailMerge");
                    _TEA_MailMerge = value;
                    ReportPropertyChanged("TEA_MailMerge");
                }
            }
        }
        private bool? _TEA_MailMerge;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_MailLevel
        {
            get { return _TEA_MailLevel; }
            set
            {
                if (_TEA_MailLevel != value)
                {
                    ReportPropertyChanging("TEA_MailLevel");
                    _TEA_MailLevel = value;
                    ReportPropertyChanged("TEA_MailLevel");
                }
            }
        }
        private int? _TEA_MailLevel;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TEA_MailDate
        {
            get { return _TEA_MailDate; }
            set
            {
                if (_TEA_MailDate != value)
                {
                    ReportPropertyChanging("TEA_MailDate");
                    _TEA_MailDate = value;
                    ReportPropertyChanged("TEA_MailDate");
                }
            }
        }
        private DateTime? _TEA_MailDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_DispoMemo
        {
            get { return _TEA_DispoMemo; }
            set
            {
                if (_TEA_DispoMemo != value)
                {
                    ReportPropertyChanging("TEA_DispoMemo");
                    _TEA_DispoMemo = value;
                    ReportPropertyChanged("TEA_DispoMemo");
                }
            }
        }
        private string _TEA_DispoMemo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TEA_Responsible1_REF
        {
            get { return _TEA_Responsible1_REF; }
            set
            {
                if (_TEA_Responsible1_REF != value)
                {
                    ReportPropertyChanging("TEA_Responsible1_REF");
                    _TEA_Responsible1_REF = value;
                    ReportPropertyChanged("TEA_Responsible1_REF");
                }
            }
        }
        private Guid? _TEA_Responsible1_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TEA_Responsible2_REF
        {
            get { return _TEA_Responsible2_REF; }
            set
            {
                if (_TEA_Responsible2_REF != value)
                {
                    ReportPropertyChanging("TEA_Responsible2_REF");
                    _TEA_Responsible2_REF = value;
                    ReportPropertyChanged("TEA_Responsible2_REF");
                }
            }
        }
        private Guid? _TEA_Responsible2_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TEA_DefTemplate_REF
        {
            get { return _TEA_DefTemplate_REF; }
            set
            {
                if (_TEA_DefTemplate_REF != value)
                {
                    ReportPropertyChanging("TEA_DefTemplate_REF");
                    _TEA_DefTemplate_REF = value;
                    ReportPropertyChanged("TEA_DefTemplate_REF");
                }
            }
        }
        private Guid? _TEA_DefTemplate_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_Foreign_REF
        {
            get { return _TEA_Foreign_REF; }
            set
            {
                if (_TEA_Foreign_REF != value)
                {
                    ReportPropertyChanging("TEA_Foreign_REF");
                    _TEA_Foreign_REF = value;
                    ReportPropertyChanged("TEA_Foreign_REF");
                }
            }
        }
        private string _TEA_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TEA_Path
        {
            get { return _TEA_Path; }
            set
            {
                if (_TEA_Path != value)
                {
                    ReportPropertyChanging("TEA_Path");
                    _TEA_Path = value;
                    ReportPropertyChanged("TEA_Path");
                }
            }
        }
        private string _TEA_Path;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TEA_SortOrder
        {
            get { return _TEA_SortOrder; }
            set
            {
                if (_TEA_SortOrder != value)
                {
                    ReportPropertyChanging("TEA_SortOrder");
                    _TEA_SortOrder = value;
                    ReportPropertyChanged("TEA_SortOrder");
                }
            }
        }
        private int? _TEA_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TEA_SysData
        {
            get { return _TEA_SysData; }
            set
            {
                if (_TEA_SysData != value)
                {
                    ReportPropertyChanging("TEA_SysData");
                    _TEA_SysData = value;
                    ReportPropertyChanged("TEA_SysData");
                }
            }
        }
        private decimal? _TEA_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TEA_Deleted
        {
            get { return _TEA_Deleted; }
            set
            {
                if (_TEA_Deleted != value)
                {
                    ReportPropertyChanging("TEA_Deleted");
                    _TEA_Deleted = value;
                    ReportPropertyChanged("TEA_Deleted");
                }
            }
        }
        private DateTime? _TEA_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TEA_TimeStamp
        {
            get { return _TEA_TimeStamp; }
            set
            {
                if (_TEA_TimeStamp != value)
                {
                    ReportPropertyChanging("TEA_TimeStamp");
                    _TEA_TimeStamp = value;
                    ReportPropertyChanged("TEA_TimeStamp");
                }
            }
        }
        private DateTime? _TEA_TimeStamp;
    }
}
