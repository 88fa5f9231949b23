// Generated from the NODE table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODE row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODE")]
    [Serializable]
    public partial class NODE : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid OBJ_PK
        {
            get { return _OBJ_PK; }
            set
            {
                if (_OBJ_PK != value)
                {
                    ReportPropertyChanging("OBJ_PK");
                    _OBJ_PK = value;
                    ReportPropertyChanged("OBJ_PK");
                }
            }
        }
        private Guid _OBJ_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid OBJ_Project_FK
        {
            get { return _OBJ_Project_FK; }
            set
            {
                if (_OBJ_Project_FK != value)
                {
                    ReportPropertyChanging("OBJ_Project_FK");
                    _OBJ_Project_FK = value;
                    ReportPropertyChanged("OBJ_Project_FK");
                }
            }
        }
        private Guid _OBJ_Project_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_TechAsst_FK
        {
            get { return _OBJ_TechAsst_FK; }
            set
            {
                if (_OBJ_TechAsst_FK != value)
                {
                    ReportPropertyChanging("OBJ_TechAsst_FK");
                    _OBJ_TechAsst_FK = value;
                    ReportPropertyChanged("OBJ_TechAsst_FK");
                }
            }
        }
        private Guid? _OBJ_TechAsst_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_Property_REF
        {
            get { return _OBJ_Property_REF; }
            set
            {
                if (_OBJ_Property_REF != value)
                {
                    ReportPropertyChanging("OBJ_Property_REF");
                    _OBJ_Property_REF = value;
                    ReportPropertyChanged("OBJ_Property_REF");
                }
            }
        }
        private Guid? _OBJ_Property_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_Node_REF
        {
            get { return _OBJ_Node_REF; }
            set
            {
                if (_OBJ_Node_REF != value)
                {
                    ReportPropertyChanging("OBJ_Node_REF");
                    _OBJ_Node_REF = value;
                    ReportPropertyChanged("OBJ_Node_REF");
                }
            }
        }
        private Guid? _OBJ_Node_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Key
        {
            get { return _OBJ_Key; }
            set
            {
                if (_OBJ_Key != value)
                {
                    ReportPropertyChanging("OBJ_Key");
                    _OBJ_Key = value;
                    ReportPropertyChanged("OBJ_Key");
                }
            }
        }
        private string _OBJ_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Type
        {
            get { return _OBJ_Type; }
            set
            {
                if (_OBJ_Type != value)
                {
                    ReportPropertyChanging("OBJ_Type");
                    _OBJ_Type = value;
                    ReportPropertyChanged("OBJ_Type");
                }
            }
        }
        private string _OBJ_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Zone
        {
            get { return _OBJ_Zone; }
            set
            {
                if (_OBJ_Zone != value)
                {
                    ReportPropertyChanging("OBJ_Zone");
                    _OBJ_Zone = value;
                    ReportPropertyChanged("OBJ_Zone");
                }
            }
        }
        private string _OBJ_Zone;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SubZone
        {
            get { return _OBJ_SubZone; }
            set
            {
                if (_OBJ_SubZone != value)
                {
                    ReportPropertyChanging("OBJ_SubZone");
                    _OBJ_SubZone = value;
                    ReportPropertyChanged("OBJ_SubZone");
                }
            }
        }
        private string _OBJ_SubZone;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Network
        {
            get { return _OBJ_Network; }
            set
            {
                if (_OBJ_Network != value)
                {
                    ReportPropertyChanging("OBJ_Network");
                    _OBJ_Network = value;
                    ReportPropertyChanged("OBJ_Network");
                }
            }
        }
        private string _OBJ_Network;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Group
        {
            get { return _OBJ_Group; }
            set
            {
                if (_OBJ_Group != value)
                {
                    ReportPropertyChanging("OBJ_Group");
                    _OBJ_Group = value;
                    ReportPropertyChanged("OBJ_Group");
                }
            }
        }
        private string _OBJ_Group;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Number
        {
            get { return _OBJ_Number; }
            set
            {
                if (_OBJ_Number != value)
                {
                    ReportPropertyChanging("OBJ_Number");
                    _OBJ_Number = value;
                    ReportPropertyChanged("OBJ_Number");
                }
            }
        }
        private string _OBJ_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_State
        {
            get { return _OBJ_State; }
            set
            {
                if (_OBJ_State != value)
                {
                    ReportPropertyChanging("OBJ_State");
                    _OBJ_State = value;
                    ReportPropertyChanged("OBJ_State");
                }
            }
        }
        private string _OBJ_State;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_DepthToInvert
        {
            get { return _OBJ_DepthToInvert; }
            set
            {
                if (_OBJ_DepthToInvert != value)
                {
                    ReportPropertyChanging("OBJ_DepthToInvert");
                    _OBJ_DepthToInvert = value;
                    ReportPropertyChanged("OBJ_DepthToInvert");
                }
            }
        }
        private decimal? _OBJ_DepthToInvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_RimToInvert
        {
            get { return _OBJ_RimToInvert; }
            set
            {
                if (_OBJ_RimToInvert != value)
                {
                    ReportPropertyChanging("OBJ_RimToInvert");
                    _OBJ_RimToInvert = value;
                    ReportPropertyChanged("OBJ_RimToInvert");
                }
            }
        }
        private decimal? _OBJ_RimToInvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_GradeToInvert
        {
            get { return _OBJ_GradeToInvert; }
            set
            {
                if (_OBJ_GradeToInvert != value)
                {
                    ReportPropertyChanging("OBJ_GradeToInvert");
                    _OBJ_GradeToInvert = value;
                    ReportPropertyChanged("OBJ_GradeToInvert");
                }
            }
        }
        private decimal? _OBJ_GradeToInvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_RimToGrade
        {
            get { return _OBJ_RimToGrade; }
            set
            {
                if (_OBJ_RimToGrade != value)
                {
                    ReportPropertyChanging("OBJ_RimToGrade");
                    _OBJ_RimToGrade = value;
                    ReportPropertyChanged("OBJ_RimToGrade");
                }
            }
        }
        private decimal? _OBJ_RimToGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_RimToGradeExposed
        {
            get { return _OBJ_RimToGradeExposed; }
            set
            {
                if (_OBJ_RimToGradeExposed != value)
                {
                    ReportPropertyChanging("OBJ_RimToGradeExposed");
                    _OBJ_RimToGradeExposed = value;
                    ReportPropertyChanged("OBJ_RimToGradeExposed");
                }
            }
        }
        private decimal? _OBJ_RimToGradeExposed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Material
        {
            get { return _OBJ_Material; }
            set
            {
                if (_OBJ_Material != value)
                {
                    ReportPropertyChanging("OBJ_Material");
                    _OBJ_Material = value;
                    ReportPropertyChanged("OBJ_Material");
                }
            }
        }
        private string _OBJ_Material;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Shape
        {
            get { return _OBJ_Shape; }
            set
            {
                if (_OBJ_Shape != value)
                {
                    ReportPropertyChanging("OBJ_Shape");
                    _OBJ_Shape = value;
                    ReportPropertyChanged("OBJ_Shape");
                }
            }
        }
        private string _OBJ_Shape;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Size1
        {
            get { return _OBJ_Size1; }
            set
            {
                if (_OBJ_Size1 != value)
                {
                    ReportPropertyChanging("OBJ_Size1");
                    _OBJ_Size1 = value;
                    ReportPropertyChanged("OBJ_Size1");
                }
            }
        }
        private decimal? _OBJ_Size1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Size2
        {
            get { return _OBJ_Size2; }
            set
            {
                if (_OBJ_Size2 != value)
                {
                    ReportPropertyChanging("OBJ_Size2");
                    _OBJ_Size2 = value;
                    ReportPropertyChanged("OBJ_Size2");
                }
            }
        }
        private decimal? _OBJ_Size2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Size3
        {
            get { return _OBJ_Size3; }
            set
            {
                if (_OBJ_Size3 != value)
                {
                    ReportPropertyChanging("OBJ_Size3");
                    _OBJ_Size3 = value;
                    ReportPropertyChanged("OBJ_Size3");
                }
            }
        }
        private decimal? _OBJ_Size3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Size4
        {
            get { return _OBJ_Size4; }
            set
            {
                if (_OBJ_Size4 != value)
                {
                    ReportPropertyChanging("OBJ_Size4");
                    _OBJ_Size4 = value;
                    ReportPropertyChanged("OBJ_Size4");
                }
            }
        }
        private decimal? _OBJ_Size4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Unit
        {
            get { return _OBJ_Unit; }
            set
            {
                if (_OBJ_Unit != value)
                {
                    ReportPropertyChanging("OBJ_Unit");
                    _OBJ_Unit = value;
                    ReportPropertyChanged("OBJ_Unit");
                }
            }
        }
        private string _OBJ_Unit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Profile
        {
            get { return _OBJ_Profile; }
            set
            {
                if (_OBJ_Profile != value)
                {
                    ReportPropertyChanging("OBJ_Profile");
                    _OBJ_Profile = value;
                    ReportPropertyChanged("OBJ_Profile");
                }
            }
        }
        private string _OBJ_Profile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ProfileState
        {
            get { return _OBJ_ProfileState; }
            set
            {
                if (_OBJ_ProfileState != value)
                {
                    ReportPropertyChanging("OBJ_ProfileState");
                    _OBJ_ProfileState = value;
                    ReportPropertyChanged("OBJ_ProfileState");
                }
            }
        }
        private string _OBJ_ProfileState;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_OldKey
        {
            get { return _OBJ_OldKey; }
            set
            {
                if (_OBJ_OldKey != value)
                {
                    ReportPropertyChanging("OBJ_OldKey");
                    _OBJ_OldKey = value;
                    ReportPropertyChanged("OBJ_OldKey");
                }
            }
        }
        private string _OBJ_OldKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_AssetNumber
        {
            get { return _OBJ_AssetNumber; }
            set
            {
                if (_OBJ_AssetNumber != value)
                {
                    ReportPropertyChanging("OBJ_AssetNumber");
                    _OBJ_AssetNumber = value;
                    ReportPropertyChanged("OBJ_AssetNumber");
                }
            }
        }
        private string _OBJ_AssetNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Importance
        {
            get { return _OBJ_Importance; }
            set
            {
                if (_OBJ_Importance != value)
                {
                    ReportPropertyChanging("OBJ_Importance");
                    _OBJ_Importance = value;
                    ReportPropertyChanged("OBJ_Importance");
                }
            }
        }
        private string _OBJ_Importance;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Certificate
        {
            get { return _OBJ_Certificate; }
            set
            {
                if (_OBJ_Certificate != value)
                {
                    ReportPropertyChanging("OBJ_Certificate");
                    _OBJ_Certificate = value;
                    ReportPropertyChanged("OBJ_Certificate");
                }
            }
        }
        private string _OBJ_Certificate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Condition
        {
            get { return _OBJ_Condition; }
            set
            {
                if (_OBJ_Condition != value)
                {
                    ReportPropertyChanging("OBJ_Condition");
                    _OBJ_Condition = value;
                    ReportPropertyChanged("OBJ_Condition");
                }
            }
        }
        private string _OBJ_Condition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_NodeType
        {
            get { return _OBJ_NodeType; }
            set
            {
                if (_OBJ_NodeType != value)
                {
                    ReportPropertyChanging("OBJ_NodeType");
                    _OBJ_NodeType = value;
                    ReportPropertyChanged("OBJ_NodeType");
                }
            }
        }
        private string _OBJ_NodeType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ConnectionType
        {
            get { return _OBJ_ConnectionType; }
            set
            {
                if (_OBJ_ConnectionType != value)
                {
                    ReportPropertyChanging("OBJ_ConnectionType");
                    _OBJ_ConnectionType = value;
                    ReportPropertyChanged("OBJ_ConnectionType");
                }
            }
        }
        private string _OBJ_ConnectionType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Situation
        {
            get { return _OBJ_Situation; }
            set
            {
                if (_OBJ_Situation != value)
                {
                    ReportPropertyChanging("OBJ_Situation");
                    _OBJ_Situation = value;
                    ReportPropertyChanged("OBJ_Situation");
                }
            }
        }
        private string _OBJ_Situation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Locality
        {
            get { return _OBJ_Locality; }
            set
            {
                if (_OBJ_Locality != value)
                {
                    ReportPropertyChanging("OBJ_Locality");
                    _OBJ_Locality = value;
                    ReportPropertyChanged("OBJ_Locality");
                }
            }
        }
        private string _OBJ_Locality;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_System
        {
            get { return _OBJ_System; }
            set
            {
                if (_OBJ_System != value)
                {
                    ReportPropertyChanging("OBJ_System");
                    _OBJ_System = value;
                    ReportPropertyChanged("OBJ_System");
                }
            }
        }
        private string _OBJ_System;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Usage
        {
            get { return _OBJ_Usage; }
            set
            {
                if (_OBJ_Usage != value)
                {
                    ReportPropertyChanging("OBJ_Usage");
                    _OBJ_Usage = value;
                    ReportPropertyChanged("OBJ_Usage");
                }
            }
        }
        private string _OBJ_Usage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FlowControl
        {
            get { return _OBJ_FlowControl; }
            set
            {
                if (_OBJ_FlowControl != value)
                {
                    ReportPropertyChanging("OBJ_FlowControl");
                    _OBJ_FlowControl = value;
                    ReportPropertyChanged("OBJ_FlowControl");
                }
            }
        }
        private string _OBJ_FlowControl;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_WasteWaterType
        {
            get { return _OBJ_WasteWaterType; }
            set
            {
                if (_OBJ_WasteWaterType != value)
                {
                    ReportPropertyChanging("OBJ_WasteWaterType");
                    _OBJ_WasteWaterType = value;
                    ReportPropertyChanged("OBJ_WasteWaterType");
                }
            }
        }
        private string _OBJ_WasteWaterType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Drainage
        {
            get { return _OBJ_Drainage; }
            set
            {
                if (_OBJ_Drainage != value)
                {
                    ReportPropertyChanging("OBJ_Drainage");
                    _OBJ_Drainage = value;
                    ReportPropertyChanged("OBJ_Drainage");
                }
            }
        }
        private string _OBJ_Drainage;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Protection
        {
            get { return _OBJ_Protection; }
            set
            {
                if (_OBJ_Protection != value)
                {
                    ReportPropertyChanging("OBJ_Protection");
                    _OBJ_Protection = value;
                    ReportPropertyChanged("OBJ_Protection");
                }
            }
        }
        private string _OBJ_Protection;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ProtectionMaterial
        {
            get { return _OBJ_ProtectionMaterial; }
            set
            {
                if (_OBJ_ProtectionMaterial != value)
                {
                    ReportPropertyChanging("OBJ_ProtectionMaterial");
                    _OBJ_ProtectionMaterial = value;
                    ReportPropertyChanged("OBJ_ProtectionMaterial");
                }
            }
        }
        private string _OBJ_ProtectionMaterial;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Sealing
        {
            get { return _OBJ_Sealing; }
            set
            {
                if (_OBJ_Sealing != value)
                {
                    ReportPropertyChanging("OBJ_Sealing");
                    _OBJ_Sealing = value;
                    ReportPropertyChanged("OBJ_Sealing");
                }
            }
        }
        private string _OBJ_Sealing;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_GroundWater
        {
            get { return _OBJ_GroundWater; }
            set
            {
                if (_OBJ_GroundWater != value)
                {
                    ReportPropertyChanging("OBJ_GroundWater");
                    _OBJ_GroundWater = value;
                    ReportPropertyChanged("OBJ_GroundWater");
                }
            }
        }
        private string _OBJ_GroundWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_WaterLevelProtection
        {
            get { return _OBJ_WaterLevelProtection; }
            set
            {
                if (_OBJ_WaterLevelProtection != value)
                {
                    ReportPropertyChanging("OBJ_WaterLevelProtection");
                    _OBJ_WaterLevelProtection = value;
                    ReportPropertyChanged("OBJ_WaterLevelProtection");
                }
            }
        }
        private string _OBJ_WaterLevelProtection;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Surface
        {
            get { return _OBJ_Surface; }
            set
            {
                if (_OBJ_Surface != value)
                {
                    ReportPropertyChanging("OBJ_Surface");
                    _OBJ_Surface = value;
                    ReportPropertyChanged("OBJ_Surface");
                }
            }
        }
        private string _OBJ_Surface;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? OBJ_SurfaceType
        {
            get { return _OBJ_SurfaceType; }
            set
            {
                if (_OBJ_SurfaceType != value)
                {
                    ReportPropertyChanging("OBJ_SurfaceType");
                    _OBJ_SurfaceType = value;
                    ReportPropertyChanged("OBJ_SurfaceType");
                }
            }
        }
        private long? _OBJ_SurfaceType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SurfaceInflow
        {
            get { return _OBJ_SurfaceInflow; }
            set
            {
                if (_OBJ_SurfaceInflow != value)
                {
                    ReportPropertyChanging("OBJ_SurfaceInflow");
                    _OBJ_SurfaceInflow = value;
                    ReportPropertyChanged("OBJ_SurfaceInflow");
                }
            }
        }
        private string _OBJ_SurfaceInflow;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Catchment
        {
            get { return _OBJ_Catchment; }
            set
            {
                if (_OBJ_Catchment != value)
                {
                    ReportPropertyChanging("OBJ_Catchment");
                    _OBJ_Catchment = value;
                    ReportPropertyChanged("OBJ_Catchment");
                }
            }
        }
        private string _OBJ_Catchment;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FloodArea
        {
            get { return _OBJ_FloodArea; }
            set
            {
                if (_OBJ_FloodArea != value)
                {
                    ReportPropertyChanging("OBJ_FloodArea");
                    _OBJ_FloodArea = value;
                    ReportPropertyChanged("OBJ_FloodArea");
                }
            }
        }
        private string _OBJ_FloodArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ProtectionArea
        {
            get { return _OBJ_ProtectionArea; }
            set
            {
                if (_OBJ_ProtectionArea != value)
                {
                    ReportPropertyChanging("OBJ_ProtectionArea");
                    _OBJ_ProtectionArea = value;
                    ReportPropertyChanged("OBJ_ProtectionArea");
                }
            }
        }
        private string _OBJ_ProtectionArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CountryKey
        {
            get { return _OBJ_CountryKey; }
            set
            {
                if (_OBJ_CountryKey != value)
                {
                    ReportPropertyChanging("OBJ_CountryKey");
                    _OBJ_CountryKey = value;
                    ReportPropertyChanged("OBJ_CountryKey");
                }
            }
        }
        private string _OBJ_CountryKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Country
        {
            get { return _OBJ_Country; }
            set
            {
                if (_OBJ_Country != value)
                {
                    ReportPropertyChanging("OBJ_Country");
                    _OBJ_Country = value;
                    ReportPropertyChanged("OBJ_Country");
                }
            }
        }
        private string _OBJ_Country;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_DistrictKey
        {
            get { return _OBJ_DistrictKey; }
            set
            {
                if (_OBJ_DistrictKey != value)
                {
                    ReportPropertyChanging("OBJ_DistrictKey");
                    _OBJ_DistrictKey = value;
                    ReportPropertyChanged("OBJ_DistrictKey");
                }
            }
        }
        private string _OBJ_DistrictKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_District
        {
            get { return _OBJ_District; }
            set
            {
                if (_OBJ_District != value)
                {
                    ReportPropertyChanging("OBJ_District");
                    _OBJ_District = value;
                    ReportPropertyChanged("OBJ_District");
                }
            }
        }
        private string _OBJ_District;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CommunityKey
        {
            get { return _OBJ_CommunityKey; }
            set
            {
                if (_OBJ_CommunityKey != value)
                {
                    ReportPropertyChanging("OBJ_CommunityKey");
                    _OBJ_CommunityKey = value;
                    ReportPropertyChanged("OBJ_CommunityKey");
                }
            }
        }
        private string _OBJ_CommunityKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Community
        {
            get { return _OBJ_Community; }
            set
            {
                if (_OBJ_Community != value)
                {
                    ReportPropertyChanging("OBJ_Community");
                    _OBJ_Community = value;
                    ReportPropertyChanged("OBJ_Community");
                }
            }
        }
        private string _OBJ_Community;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CityKey
        {
            get { return _OBJ_CityKey; }
            set
            {
                if (_OBJ_CityKey != value)
                {
                    ReportPropertyChanging("OBJ_CityKey");
                    _OBJ_CityKey = value;
                    ReportPropertyChanged("OBJ_CityKey");
                }
            }
        }
        private string _OBJ_CityKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_City
        {
            get { return _OBJ_City; }
            set
            {
                if (_OBJ_City != value)
                {
                    ReportPropertyChanging("OBJ_City");
                    _OBJ_City = value;
                    ReportPropertyChanged("OBJ_City");
                }
            }
        }
        private string _OBJ_City;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_StreetKey
        {
            get { return _OBJ_StreetKey; }
            set
            {
                if (_OBJ_StreetKey != value)
                {
                    ReportPropertyChanging("OBJ_StreetKey");
                    _OBJ_StreetKey = value;
                    ReportPropertyChanged("OBJ_StreetKey");
                }
            }
        }
        private string _OBJ_StreetKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Street
        {
            get { return _OBJ_Street; }
            set
            {
                if (_OBJ_Street != value)
                {
                    ReportPropertyChanging("OBJ_Street");
                    _OBJ_Street = value;
                    ReportPropertyChanged("OBJ_Street");
                }
            }
        }
        private string _OBJ_Street;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_DivisionKey
        {
            get { return _OBJ_DivisionKey; }
            set
            {
                if (_OBJ_DivisionKey != value)
                {
                    ReportPropertyChanging("OBJ_DivisionKey");
                    _OBJ_DivisionKey = value;
                    ReportPropertyChanged("OBJ_DivisionKey");
                }
            }
        }
        private string _OBJ_DivisionKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Division
        {
            get { return _OBJ_Division; }
            set
            {
                if (_OBJ_Division != value)
                {
                    ReportPropertyChanging("OBJ_Division");
                    _OBJ_Division = value;
                    ReportPropertyChanged("OBJ_Division");
                }
            }
        }
        private string _OBJ_Division;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_Location_REF
        {
            get { return _OBJ_Location_REF; }
            set
            {
                if (_OBJ_Location_REF != value)
                {
                    ReportPropertyChanging("OBJ_Location_REF");
                    _OBJ_Location_REF = value;
                    ReportPropertyChanged("OBJ_Location_REF");
                }
            }
        }
        private Guid? _OBJ_Location_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_Point_REF
        {
            get { return _OBJ_Point_REF; }
            set
            {
                if (_OBJ_Point_REF != value)
                {
                    ReportPropertyChanging("OBJ_Point_REF");
                    _OBJ_Point_REF = value;
                    ReportPropertyChanged("OBJ_Point_REF");
                }
            }
        }
        private Guid? _OBJ_Point_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Map
        {
            get { return _OBJ_Map; }
            set
            {
                if (_OBJ_Map != value)
                {
                    ReportPropertyChanging("OBJ_Map");
                    _OBJ_Map = value;
                    ReportPropertyChanged("OBJ_Map");
                }
            }
        }
        private string _OBJ_Map;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_VerticalDatum
        {
            get { return _OBJ_VerticalDatum; }
            set
            {
                if (_OBJ_VerticalDatum != value)
                {
                    ReportPropertyChanging("OBJ_VerticalDatum");
                    _OBJ_VerticalDatum = value;
                    ReportPropertyChanged("OBJ_VerticalDatum");
                }
            }
        }
        private string _OBJ_VerticalDatum;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LabelX
        {
            get { return _OBJ_LabelX; }
            set
            {
                if (_OBJ_LabelX != value)
                {
                    ReportPropertyChanging("OBJ_LabelX");
                    _OBJ_LabelX = value;
                    ReportPropertyChanged("OBJ_LabelX");
                }
            }
        }
        private string _OBJ_LabelX;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LabelY
        {
            get { return _OBJ_LabelY; }
            set
            {
                if (_OBJ_LabelY != value)
                {
                    ReportPropertyChanging("OBJ_LabelY");
                    _OBJ_LabelY = value;
                    ReportPropertyChanged("OBJ_LabelY");
                }
            }
        }
        private string _OBJ_LabelY;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SoilType
        {
            get { return _OBJ_SoilType; }
            set
            {
                if (_OBJ_SoilType != value)
                {
                    ReportPropertyChanging("OBJ_SoilType");
                    _OBJ_SoilType = value;
                    ReportPropertyChanged("OBJ_SoilType");
                }
            }
        }
        private string _OBJ_SoilType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Ownership
        {
            get { return _OBJ_Ownership; }
            set
            {
                if (_OBJ_Ownership != value)
                {
                    ReportPropertyChanging("OBJ_Ownership");
                    _OBJ_Ownership = value;
                    ReportPropertyChanged("OBJ_Ownership");
                }
            }
        }
        private string _OBJ_Ownership;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LandOwner
        {
            get { return _OBJ_LandOwner; }
            set
            {
                if (_OBJ_LandOwner != value)
                {
                    ReportPropertyChanging("OBJ_LandOwner");
                    _OBJ_LandOwner = value;
                    ReportPropertyChanged("OBJ_LandOwner");
                }
            }
        }
        private string _OBJ_LandOwner;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_Transfer
        {
            get { return _OBJ_Transfer; }
            set
            {
                if (_OBJ_Transfer != value)
                {
                    ReportPropertyChanging("OBJ_Transfer");
                    _OBJ_Transfer = value;
                    ReportPropertyChanged("OBJ_Transfer");
                }
            }
        }
        private bool? _OBJ_Transfer;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? OBJ_Control
        {
            get { return _OBJ_Control; }
            set
            {
                if (_OBJ_Control != value)
                {
                    ReportPropertyChanging("OBJ_Control");
                    _OBJ_Control = value;
                    ReportPropertyChanged("OBJ_Control");
                }
            }
        }
        private long? _OBJ_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Measuring
        {
            get { return _OBJ_Measuring; }
            set
            {
                if (_OBJ_Measuring != value)
                {
                    ReportPropertyChanging("OBJ_Measuring");
                    _OBJ_Measuring = value;
                    ReportPropertyChanged("OBJ_Measuring");
                }
            }
        }
        private string _OBJ_Measuring;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_FromBottom
        {
            get { return _OBJ_FromBottom; }
            set
            {
                if (_OBJ_FromBottom != value)
                {
                    ReportPropertyChanging("OBJ_FromBottom");
                    _OBJ_FromBottom = value;
                    ReportPropertyChanged("OBJ_FromBottom");
                }
            }
        }
        private bool? _OBJ_FromBottom;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ReducingSlab
        {
            get { return _OBJ_ReducingSlab; }
            set
            {
                if (_OBJ_ReducingSlab != value)
                {
                    ReportPropertyChanging("OBJ_ReducingSlab");
                    _OBJ_ReducingSlab = value;
                    ReportPropertyChanged("OBJ_ReducingSlab");
                }
            }
        }
        private string _OBJ_ReducingSlab;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Benching
        {
            get { return _OBJ_Benching; }
            set
            {
                if (_OBJ_Benching != value)
                {
                    ReportPropertyChanging("OBJ_Benching");
                    _OBJ_Benching = value;
                    ReportPropertyChanged("OBJ_Benching");
                }
            }
        }
        private string _OBJ_Benching;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Rating
        {
            get { return _OBJ_Rating; }
            set
            {
                if (_OBJ_Rating != value)
                {
                    ReportPropertyChanging("OBJ_Rating");
                    _OBJ_Rating = value;
                    ReportPropertyChanged("OBJ_Rating");
                }
            }
        }
        private decimal? _OBJ_Rating;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_ConstructionDate
        {
            get { return _OBJ_ConstructionDate; }
            set
            {
                if (_OBJ_ConstructionDate != value)
                {
                    ReportPropertyChanging("OBJ_ConstructionDate");
                    _OBJ_ConstructionDate = value;
                    ReportPropertyChanged("OBJ_ConstructionDate");
                }
            }
        }
        private DateTime? _OBJ_ConstructionDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ConstructionYearText
        {
            get { return _OBJ_ConstructionYearText; }
            set
            {
                if (_OBJ_ConstructionYearText != value)
                {
                    ReportPropertyChanging("OBJ_ConstructionYearText");
                    _OBJ_ConstructionYearText = value;
                    ReportPropertyChanged("OBJ_ConstructionYearText");
                }
            }
        }
        private string _OBJ_ConstructionYearText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_RenewDate
        {
            get { return _OBJ_RenewDate; }
            set
            {
                if (_OBJ_RenewDate != value)
                {
                    ReportPropertyChanging("OBJ_RenewDate");
                    _OBJ_RenewDate = value;
                    ReportPropertyChanged("OBJ_RenewDate");
                }
            }
        }
        private DateTime? _OBJ_RenewDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_StartupDate
        {
            get { return _OBJ_StartupDate; }
            set
            {
                if (_OBJ_StartupDate != value)
                {
                    ReportPropertyChanging("OBJ_StartupDate");
                    _OBJ_StartupDate = value;
                    ReportPropertyChanged("OBJ_StartupDate");
                }
            }
        }
        private DateTime? _OBJ_StartupDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_ConstrGrossCost
        {
            get { return _OBJ_ConstrGrossCost; }
            set
            {
                if (_OBJ_ConstrGrossCost != value)
                {
                    ReportPropertyChanging("OBJ_ConstrGrossCost");
                    _OBJ_ConstrGrossCost = value;
                    ReportPropertyChanged("OBJ_ConstrGrossCost");
                }
            }
        }
        private decimal? _OBJ_ConstrGrossCost;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_StateSubsidies
        {
            get { return _OBJ_StateSubsidies; }
            set
            {
                if (_OBJ_StateSubsidies != value)
                {
                    ReportPropertyChanging("OBJ_StateSubsidies");
                    _OBJ_StateSubsidies = value;
                    ReportPropertyChanged("OBJ_StateSubsidies");
                }
            }
        }
        private decimal? _OBJ_StateSubsidies;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_RehabDemand
        {
            get { return _OBJ_RehabDemand; }
            set
            {
                if (_OBJ_RehabDemand != value)
                {
                    ReportPropertyChanging("OBJ_RehabDemand");
                    _OBJ_RehabDemand = value;
                    ReportPropertyChanged("OBJ_RehabDemand");
                }
            }
        }
        private string _OBJ_RehabDemand;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_TransformMatrix
        {
            get { return _OBJ_TransformMatrix; }
            set
            {
                if (_OBJ_TransformMatrix != value)
                {
                    ReportPropertyChanging("OBJ_TransformMatrix");
                    _OBJ_TransformMatrix = value;
                    ReportPropertyChanged("OBJ_TransformMatrix");
                }
            }
        }
        private string _OBJ_TransformMatrix;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Shape_WKT
        {
            get { return _OBJ_Shape_WKT; }
            set
            {
                if (_OBJ_Shape_WKT != value)
                {
                    ReportPropertyChanging("OBJ_Shape_WKT");
                    _OBJ_Shape_WKT = value;
                    ReportPropertyChanged("OBJ_Shape_WKT");
                }
            }
        }
        private string _OBJ_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Complex_Shape
        {
            get { return _OBJ_Complex_Shape; }
            set
            {
                if (_OBJ_Complex_Shape != value)
                {
                    ReportPropertyChanging("OBJ_Complex_Shape");
                    _OBJ_Complex_Shape = value;
                    ReportPropertyChanged("OBJ_Complex_Shape");
                }
            }
        }
        private string _OBJ_Complex_Shape;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Geo_ProcessDescription
        {
            get { return _OBJ_Geo_ProcessDescription; }
            set
            {
                if (_OBJ_Geo_ProcessDescription != value)
                {
                    ReportPropertyChanging("OBJ_Geo_ProcessDescription");
                    _OBJ_Geo_ProcessDescription = value;
                    ReportPropertyChanged("OBJ_Geo_ProcessDescription");
                }
            }
        }
        private string _OBJ_Geo_ProcessDescription;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_Geo_ObjArt
        {
            get { return _OBJ_Geo_ObjArt; }
            set
            {
                if (_OBJ_Geo_ObjArt != value)
                {
                    ReportPropertyChanging("OBJ_Geo_ObjArt");
                    _OBJ_Geo_ObjArt = value;
                    ReportPropertyChanged("OBJ_Geo_ObjArt");
                }
            }
        }
        private int? _OBJ_Geo_ObjArt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Geo_ObjectType
        {
            get { return _OBJ_Geo_ObjectType; }
            set
            {
                if (_OBJ_Geo_ObjectType != value)
                {
                    ReportPropertyChanging("OBJ_Geo_ObjectType");
                    _OBJ_Geo_ObjectType = value;
                    ReportPropertyChanged("OBJ_Geo_ObjectType");
                }
            }
        }
        private string _OBJ_Geo_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Geo_PositionAccuracy
        {
            get { return _OBJ_Geo_PositionAccuracy; }
            set
            {
                if (_OBJ_Geo_PositionAccuracy != value)
                {
                    ReportPropertyChanging("OBJ_Geo_PositionAccuracy");
                    _OBJ_Geo_PositionAccuracy = value;
                    ReportPropertyChanged("OBJ_Geo_PositionAccuracy");
                }
            }
        }
        private string _OBJ_Geo_PositionAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Geo_HeightAccuracy
        {
            get { return _OBJ_Geo_HeightAccuracy; }
            set
            {
                if (_OBJ_Geo_HeightAccuracy != value)
                {
                    ReportPropertyChanging("OBJ_Geo_HeightAccuracy");
                    _OBJ_Geo_HeightAccuracy = value;
                    ReportPropertyChanged("OBJ_Geo_HeightAccuracy");
                }
            }
        }
        private string _OBJ_Geo_HeightAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Geo_Comment
        {
            get { return _OBJ_Geo_Comment; }
            set
            {
                if (_OBJ_Geo_Comment != value)
                {
                    ReportPropertyChanging("OBJ_Geo_Comment");
                    _OBJ_Geo_Comment = value;
                    ReportPropertyChanged("OBJ_Geo_Comment");
                }
            }
        }
        private string _OBJ_Geo_Comment;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare1
        {
            get { return _OBJ_Spare1; }
            set
            {
                if (_OBJ_Spare1 != value)
                {
                    ReportPropertyChanging("OBJ_Spare1");
                    _OBJ_Spare1 = value;
                    ReportPropertyChanged("OBJ_Spare1");
                }
            }
        }
        private string _OBJ_Spare1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare2
        {
            get { return _OBJ_Spare2; }
            set
            {
                if (_OBJ_Spare2 != value)
                {
                    ReportPropertyChanging("OBJ_Spare2");
                    _OBJ_Spare2 = value;
                    ReportPropertyChanged("OBJ_Spare2");
                }
            }
        }
        private string _OBJ_Spare2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare3
        {
            get { return _OBJ_Spare3; }
            set
            {
                if (_OBJ_Spare3 != value)
                {
                    ReportPropertyChanging("OBJ_Spare3");
                    _OBJ_Spare3 = value;
                    ReportPropertyChanged("OBJ_Spare3");
                }
            }
        }
        private string _OBJ_Spare3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare4
        {
            get { return _OBJ_Spare4; }
            set
            {
                if (_OBJ_Spare4 != value)
                {
                    ReportPropertyChanging("OBJ_Spare4");
                    _OBJ_Spare4 = value;
                    ReportPropertyChanged("OBJ_Spare4");
                }
            }
        }
        private string _OBJ_Spare4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare5
        {
            get { return _OBJ_Spare5; }
            set
            {
                if (_OBJ_Spare5 != value)
                {
                    ReportPropertyChanging("OBJ_Spare5");
                    _OBJ_Spare5 = value;
                    ReportPropertyChanged("OBJ_Spare5");
                }
            }
        }
        private string _OBJ_Spare5;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare6
        {
            get { return _OBJ_Spare6; }
            set
            {
                if (_OBJ_Spare6 != value)
                {
                    ReportPropertyChanging("OBJ_Spare6");
                    _OBJ_Spare6 = value;
                    ReportPropertyChanged("OBJ_Spare6");
                }
            }
        }
        private string _OBJ_Spare6;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare7
        {
            get { return _OBJ_Spare7; }
            set
            {
                if (_OBJ_Spare7 != value)
                {
                    ReportPropertyChanging("OBJ_Spare7");
                    _OBJ_Spare7 = value;
                    ReportPropertyChanged("OBJ_Spare7");
                }
            }
        }
        private string _OBJ_Spare7;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare8
        {
            get { return _OBJ_Spare8; }
            set
            {
                if (_OBJ_Spare8 != value)
                {
                    ReportPropertyChanging("OBJ_Spare8");
                    _OBJ_Spare8 = value;
                    ReportPropertyChanged("OBJ_Spare8");
                }
            }
        }
        private string _OBJ_Spare8;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare9
        {
            get { return _OBJ_Spare9; }
            set
            {
                if (_OBJ_Spare9 != value)
                {
                    ReportPropertyChanging("OBJ_Spare9");
                    _OBJ_Spare9 = value;
                    ReportPropertyChanged("OBJ_Spare9");
                }
            }
        }
        private string _OBJ_Spare9;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Spare10
        {
            get { return _OBJ_Spare10; }
            set
            {
                if (_OBJ_Spare10 != value)
                {
                    ReportPropertyChanging("OBJ_Spare10");
                    _OBJ_Spare10 = value;
                    ReportPropertyChanged("OBJ_Spare10");
                }
            }
        }
        private string _OBJ_Spare10;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_Spare11
        {
            get { return _OBJ_Spare11; }
            set
            {
                if (_OBJ_Spare11 != value)
                {
                    ReportPropertyChanging("OBJ_Spare11");
                    _OBJ_Spare11 = value;
                    ReportPropertyChanged("OBJ_Spare11");
                }
            }
        }
        private DateTime? _OBJ_Spare11;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_Spare12
        {
            get { return _OBJ_Spare12; }
            set
            {
                if (_OBJ_Spare12 != value)
                {
                    ReportPropertyChanging("OBJ_Spare12");
                    _OBJ_Spare12 = value;
                    ReportPropertyChanged("OBJ_Spare12");
                }
            }
        }
        private DateTime? _OBJ_Spare12;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_Spare13
        {
            get { return _OBJ_Spare13; }
            set
            {
                if (_OBJ_Spare13 != value)
                {
                    ReportPropertyChanging("OBJ_Spare13");
                    _OBJ_Spare13 = value;
                    ReportPropertyChanged("OBJ_Spare13");
                }
            }
        }
        private DateTime? _OBJ_Spare13;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Spare14
        {
            get { return _OBJ_Spare14; }
            set
            {
                if (_OBJ_Spare14 != value)
                {
                    ReportPropertyChanging("OBJ_Spare14");
                    _OBJ_Spare14 = value;
                    ReportPropertyChanged("OBJ_Spare14");
                }
            }
        }
        private decimal? _OBJ_Spare14;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Spare15
        {
            get { return _OBJ_Spare15; }
            set
            {
                if (_OBJ_Spare15 != value)
                {
                    ReportPropertyChanging("OBJ_Spare15");
                    _OBJ_Spare15 = value;
                    ReportPropertyChanged("OBJ_Spare15");
                }
            }
        }
        private decimal? _OBJ_Spare15;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Spare16
        {
            get { return _OBJ_Spare16; }
            set
            {
                if (_OBJ_Spare16 != value)
                {
                    ReportPropertyChanging("OBJ_Spare16");
                    _OBJ_Spare16 = value;
                    ReportPropertyChanged("OBJ_Spare16");
                }
            }
        }
        private decimal? _OBJ_Spare16;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_Spare17
        {
            get { return _OBJ_Spare17; }
            set
            {
                if (_OBJ_Spare17 != value)
                {
                    ReportPropertyChanging("OBJ_Spare17");
                    _OBJ_Spare17 = value;
                    ReportPropertyChanged("OBJ_Spare17");
                }
            }
        }
        private bool? _OBJ_Spare17;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_Spare18
        {
            get { return _OBJ_Spare18; }
            set
            {
                if (_OBJ_Spare18 != value)
                {
                    ReportPropertyChanging("OBJ_Spare18");
                    _OBJ_Spare18 = value;
                    ReportPropertyChanged("OBJ_Spare18");
                }
            }
        }
        private bool? _OBJ_Spare18;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_Spare19
        {
            get { return _OBJ_Spare19; }
            set
            {
                if (_OBJ_Spare19 != value)
                {
                    ReportPropertyChanging("OBJ_Spare19");
                    _OBJ_Spare19 = value;
                    ReportPropertyChanged("OBJ_Spare19");
                }
            }
        }
        private bool? _OBJ_Spare19;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_Spare20
        {
            get { return _OBJ_Spare20; }
            set
            {
                if (_OBJ_Spare20 != value)
                {
                    ReportPropertyChanging("OBJ_Spare20");
                    _OBJ_Spare20 = value;
                    ReportPropertyChanged("OBJ_Spare20");
                }
            }
        }
        private bool? _OBJ_Spare20;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Inclination
        {
            get { return _OBJ_Inclination; }
            set
            {
                if (_OBJ_Inclination != value)
                {
                    ReportPropertyChanging("OBJ_Inclination");
                    _OBJ_Inclination = value;
                    ReportPropertyChanged("OBJ_Inclination");
                }
            }
        }
        private decimal? _OBJ_Inclination;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_FunctionMask
        {
            get { return _OBJ_FunctionMask; }
            set
            {
                if (_OBJ_FunctionMask != value)
                {
                    ReportPropertyChanging("OBJ_FunctionMask");
                    _OBJ_FunctionMask = value;
                    ReportPropertyChanged("OBJ_FunctionMask");
                }
            }
        }
        private int? _OBJ_FunctionMask;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_RetainIncidence
        {
            get { return _OBJ_RetainIncidence; }
            set
            {
                if (_OBJ_RetainIncidence != value)
                {
                    ReportPropertyChanging("OBJ_RetainIncidence");
                    _OBJ_RetainIncidence = value;
                    ReportPropertyChanged("OBJ_RetainIncidence");
                }
            }
        }
        private string _OBJ_RetainIncidence;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_EntryCount
        {
            get { return _OBJ_EntryCount; }
            set
            {
                if (_OBJ_EntryCount != value)
                {
                    ReportPropertyChanging("OBJ_EntryCount");
                    _OBJ_EntryCount = value;
                    ReportPropertyChanged("OBJ_EntryCount");
                }
            }
        }
        private int? _OBJ_EntryCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_Accessible
        {
            get { return _OBJ_Accessible; }
            set
            {
                if (_OBJ_Accessible != value)
                {
                    ReportPropertyChanging("OBJ_Accessible");
                    _OBJ_Accessible = value;
                    ReportPropertyChanged("OBJ_Accessible");
                }
            }
        }
        private bool? _OBJ_Accessible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Access
        {
            get { return _OBJ_Access; }
            set
            {
                if (_OBJ_Access != value)
                {
                    ReportPropertyChanging("OBJ_Access");
                    _OBJ_Access = value;
                    ReportPropertyChanged("OBJ_Access");
                }
            }
        }
        private string _OBJ_Access;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_AccessCount
        {
            get { return _OBJ_AccessCount; }
            set
            {
                if (_OBJ_AccessCount != value)
                {
                    ReportPropertyChanging("OBJ_AccessCount");
                    _OBJ_AccessCount = value;
                    ReportPropertyChanged("OBJ_AccessCount");
                }
            }
        }
        private int? _OBJ_AccessCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Memo
        {
            get { return _OBJ_Memo; }
            set
            {
                if (_OBJ_Memo != value)
                {
                    ReportPropertyChanging("OBJ_Memo");
                    _OBJ_Memo = value;
                    ReportPropertyChanged("OBJ_Memo");
                }
            }
        }
        private string _OBJ_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_DataState
        {
            get { return _OBJ_DataState; }
            set
            {
                if (_OBJ_DataState != value)
                {
                    ReportPropertyChanging("OBJ_DataState");
                    _OBJ_DataState = value;
                    ReportPropertyChanged("OBJ_DataState");
                }
            }
        }
        private string _OBJ_DataState;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Difficulty
        {
            get { return _OBJ_Difficulty; }
            set
            {
                if (_OBJ_Difficulty != value)
                {
                    ReportPropertyChanging("OBJ_Difficulty");
                    _OBJ_Difficulty = value;
                    ReportPropertyChanged("OBJ_Difficulty");
                }
            }
        }
        private string _OBJ_Difficulty;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_GroupNo
        {
            get { return _OBJ_GroupNo; }
            set
            {
                if (_OBJ_GroupNo != value)
                {
                    ReportPropertyChanging("OBJ_GroupNo");
                    _OBJ_GroupNo = value;
                    ReportPropertyChanged("OBJ_GroupNo");
                }
            }
        }
        private string _OBJ_GroupNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_WorkGroup
        {
            get { return _OBJ_WorkGroup; }
            set
            {
                if (_OBJ_WorkGroup != value)
                {
                    ReportPropertyChanging("OBJ_WorkGroup");
                    _OBJ_WorkGroup = value;
                    ReportPropertyChanged("OBJ_WorkGroup");
                }
            }
        }
        private string _OBJ_WorkGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_GAEBStatus
        {
            get { return _OBJ_GAEBStatus; }
            set
            {
                if (_OBJ_GAEBStatus != value)
                {
                    ReportPropertyChanging("OBJ_GAEBStatus");
                    _OBJ_GAEBStatus = value;
                    ReportPropertyChanged("OBJ_GAEBStatus");
                }
            }
        }
        private string _OBJ_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_MERGEStatus
        {
            get { return _OBJ_MERGEStatus; }
            set
            {
                if (_OBJ_MERGEStatus != value)
                {
                    ReportPropertyChanging("OBJ_MERGEStatus");
                    _OBJ_MERGEStatus = value;
                    ReportPropertyChanged("OBJ_MERGEStatus");
                }
            }
        }
        private string _OBJ_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_WORKStatus
        {
            get { return _OBJ_WORKStatus; }
            set
            {
                if (_OBJ_WORKStatus != value)
                {
                    ReportPropertyChanging("OBJ_WORKStatus");
                    _OBJ_WORKStatus = value;
                    ReportPropertyChanged("OBJ_WORKStatus");
                }
            }
        }
        private string _OBJ_WORKStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_RouteNumber
        {
            get { return _OBJ_RouteNumber; }
            set
            {
                if (_OBJ_RouteNumber != value)
                {
                    ReportPropertyChanging("OBJ_RouteNumber");
                    _OBJ_RouteNumber = value;
                    ReportPropertyChanged("OBJ_RouteNumber");
                }
            }
        }
        private string _OBJ_RouteNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Headwall
        {
            get { return _OBJ_Headwall; }
            set
            {
                if (_OBJ_Headwall != value)
                {
                    ReportPropertyChanging("OBJ_Headwall");
                    _OBJ_Headwall = value;
                    ReportPropertyChanged("OBJ_Headwall");
                }
            }
        }
        private string _OBJ_Headwall;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_StepsExist
        {
            get { return _OBJ_StepsExist; }
            set
            {
                if (_OBJ_StepsExist != value)
                {
                    ReportPropertyChanging("OBJ_StepsExist");
                    _OBJ_StepsExist = value;
                    ReportPropertyChanged("OBJ_StepsExist");
                }
            }
        }
        private string _OBJ_StepsExist;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_StepsCount
        {
            get { return _OBJ_StepsCount; }
            set
            {
                if (_OBJ_StepsCount != value)
                {
                    ReportPropertyChanging("OBJ_StepsCount");
                    _OBJ_StepsCount = value;
                    ReportPropertyChanged("OBJ_StepsCount");
                }
            }
        }
        private int? _OBJ_StepsCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LaddersExist
        {
            get { return _OBJ_LaddersExist; }
            set
            {
                if (_OBJ_LaddersExist != value)
                {
                    ReportPropertyChanging("OBJ_LaddersExist");
                    _OBJ_LaddersExist = value;
                    ReportPropertyChanged("OBJ_LaddersExist");
                }
            }
        }
        private string _OBJ_LaddersExist;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_LaddersCount
        {
            get { return _OBJ_LaddersCount; }
            set
            {
                if (_OBJ_LaddersCount != value)
                {
                    ReportPropertyChanging("OBJ_LaddersCount");
                    _OBJ_LaddersCount = value;
                    ReportPropertyChanged("OBJ_LaddersCount");
                }
            }
        }
        private int? _OBJ_LaddersCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LandingExist
        {
            get { return _OBJ_LandingExist; }
            set
            {
                if (_OBJ_LandingExist != value)
                {
                    ReportPropertyChanging("OBJ_LandingExist");
                    _OBJ_LandingExist = value;
                    ReportPropertyChanged("OBJ_LandingExist");
                }
            }
        }
        private string _OBJ_LandingExist;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_LandingCount
        {
            get { return _OBJ_LandingCount; }
            set
            {
                if (_OBJ_LandingCount != value)
                {
                    ReportPropertyChanging("OBJ_LandingCount");
                    _OBJ_LandingCount = value;
                    ReportPropertyChanged("OBJ_LandingCount");
                }
            }
        }
        private int? _OBJ_LandingCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FlowDevice
        {
            get { return _OBJ_FlowDevice; }
            set
            {
                if (_OBJ_FlowDevice != value)
                {
                    ReportPropertyChanging("OBJ_FlowDevice");
                    _OBJ_FlowDevice = value;
                    ReportPropertyChanged("OBJ_FlowDevice");
                }
            }
        }
        private string _OBJ_FlowDevice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FlowDeviceType
        {
            get { return _OBJ_FlowDeviceType; }
            set
            {
                if (_OBJ_FlowDeviceType != value)
                {
                    ReportPropertyChanging("OBJ_FlowDeviceType");
                    _OBJ_FlowDeviceType = value;
                    ReportPropertyChanged("OBJ_FlowDeviceType");
                }
            }
        }
        private string _OBJ_FlowDeviceType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Sign
        {
            get { return _OBJ_Sign; }
            set
            {
                if (_OBJ_Sign != value)
                {
                    ReportPropertyChanging("OBJ_Sign");
                    _OBJ_Sign = value;
                    ReportPropertyChanged("OBJ_Sign");
                }
            }
        }
        private string _OBJ_Sign;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Guardrail
        {
            get { return _OBJ_Guardrail; }
            set
            {
                if (_OBJ_Guardrail != value)
                {
                    ReportPropertyChanging("OBJ_Guardrail");
                    _OBJ_Guardrail = value;
                    ReportPropertyChanged("OBJ_Guardrail");
                }
            }
        }
        private string _OBJ_Guardrail;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SafetyChain
        {
            get { return _OBJ_SafetyChain; }
            set
            {
                if (_OBJ_SafetyChain != value)
                {
                    ReportPropertyChanging("OBJ_SafetyChain");
                    _OBJ_SafetyChain = value;
                    ReportPropertyChanged("OBJ_SafetyChain");
                }
            }
        }
        private string _OBJ_SafetyChain;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SafetyBar
        {
            get { return _OBJ_SafetyBar; }
            set
            {
                if (_OBJ_SafetyBar != value)
                {
                    ReportPropertyChanging("OBJ_SafetyBar");
                    _OBJ_SafetyBar = value;
                    ReportPropertyChanged("OBJ_SafetyBar");
                }
            }
        }
        private string _OBJ_SafetyBar;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Sump
        {
            get { return _OBJ_Sump; }
            set
            {
                if (_OBJ_Sump != value)
                {
                    ReportPropertyChanging("OBJ_Sump");
                    _OBJ_Sump = value;
                    ReportPropertyChanged("OBJ_Sump");
                }
            }
        }
        private string _OBJ_Sump;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Trapped
        {
            get { return _OBJ_Trapped; }
            set
            {
                if (_OBJ_Trapped != value)
                {
                    ReportPropertyChanging("OBJ_Trapped");
                    _OBJ_Trapped = value;
                    ReportPropertyChanged("OBJ_Trapped");
                }
            }
        }
        private string _OBJ_Trapped;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Vortex
        {
            get { return _OBJ_Vortex; }
            set
            {
                if (_OBJ_Vortex != value)
                {
                    ReportPropertyChanging("OBJ_Vortex");
                    _OBJ_Vortex = value;
                    ReportPropertyChanged("OBJ_Vortex");
                }
            }
        }
        private string _OBJ_Vortex;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Vent
        {
            get { return _OBJ_Vent; }
            set
            {
                if (_OBJ_Vent != value)
                {
                    ReportPropertyChanging("OBJ_Vent");
                    _OBJ_Vent = value;
                    ReportPropertyChanged("OBJ_Vent");
                }
            }
        }
        private string _OBJ_Vent;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Channel
        {
            get { return _OBJ_Channel; }
            set
            {
                if (_OBJ_Channel != value)
                {
                    ReportPropertyChanging("OBJ_Channel");
                    _OBJ_Channel = value;
                    ReportPropertyChanged("OBJ_Channel");
                }
            }
        }
        private string _OBJ_Channel;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ConstructionStyle
        {
            get { return _OBJ_ConstructionStyle; }
            set
            {
                if (_OBJ_ConstructionStyle != value)
                {
                    ReportPropertyChanging("OBJ_ConstructionStyle");
                    _OBJ_ConstructionStyle = value;
                    ReportPropertyChanged("OBJ_ConstructionStyle");
                }
            }
        }
        private string _OBJ_ConstructionStyle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Lining
        {
            get { return _OBJ_Lining; }
            set
            {
                if (_OBJ_Lining != value)
                {
                    ReportPropertyChanging("OBJ_Lining");
                    _OBJ_Lining = value;
                    ReportPropertyChanged("OBJ_Lining");
                }
            }
        }
        private string _OBJ_Lining;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LiningMaterial
        {
            get { return _OBJ_LiningMaterial; }
            set
            {
                if (_OBJ_LiningMaterial != value)
                {
                    ReportPropertyChanging("OBJ_LiningMaterial");
                    _OBJ_LiningMaterial = value;
                    ReportPropertyChanged("OBJ_LiningMaterial");
                }
            }
        }
        private string _OBJ_LiningMaterial;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LiningType
        {
            get { return _OBJ_LiningType; }
            set
            {
                if (_OBJ_LiningType != value)
                {
                    ReportPropertyChanging("OBJ_LiningType");
                    _OBJ_LiningType = value;
                    ReportPropertyChanged("OBJ_LiningType");
                }
            }
        }
        private string _OBJ_LiningType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CoverDuty
        {
            get { return _OBJ_CoverDuty; }
            set
            {
                if (_OBJ_CoverDuty != value)
                {
                    ReportPropertyChanging("OBJ_CoverDuty");
                    _OBJ_CoverDuty = value;
                    ReportPropertyChanged("OBJ_CoverDuty");
                }
            }
        }
        private string _OBJ_CoverDuty;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CoverShape
        {
            get { return _OBJ_CoverShape; }
            set
            {
                if (_OBJ_CoverShape != value)
                {
                    ReportPropertyChanging("OBJ_CoverShape");
                    _OBJ_CoverShape = value;
                    ReportPropertyChanged("OBJ_CoverShape");
                }
            }
        }
        private string _OBJ_CoverShape;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CoverMaterial
        {
            get { return _OBJ_CoverMaterial; }
            set
            {
                if (_OBJ_CoverMaterial != value)
                {
                    ReportPropertyChanging("OBJ_CoverMaterial");
                    _OBJ_CoverMaterial = value;
                    ReportPropertyChanged("OBJ_CoverMaterial");
                }
            }
        }
        private string _OBJ_CoverMaterial;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CoverHinge
        {
            get { return _OBJ_CoverHinge; }
            set
            {
                if (_OBJ_CoverHinge != value)
                {
                    ReportPropertyChanging("OBJ_CoverHinge");
                    _OBJ_CoverHinge = value;
                    ReportPropertyChanged("OBJ_CoverHinge");
                }
            }
        }
        private string _OBJ_CoverHinge;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CoverLock
        {
            get { return _OBJ_CoverLock; }
            set
            {
                if (_OBJ_CoverLock != value)
                {
                    ReportPropertyChanging("OBJ_CoverLock");
                    _OBJ_CoverLock = value;
                    ReportPropertyChanged("OBJ_CoverLock");
                }
            }
        }
        private string _OBJ_CoverLock;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_CoversCount
        {
            get { return _OBJ_CoversCount; }
            set
            {
                if (_OBJ_CoversCount != value)
                {
                    ReportPropertyChanging("OBJ_CoversCount");
                    _OBJ_CoversCount = value;
                    ReportPropertyChanged("OBJ_CoversCount");
                }
            }
        }
        private int? _OBJ_CoversCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SideEntry
        {
            get { return _OBJ_SideEntry; }
            set
            {
                if (_OBJ_SideEntry != value)
                {
                    ReportPropertyChanging("OBJ_SideEntry");
                    _OBJ_SideEntry = value;
                    ReportPropertyChanged("OBJ_SideEntry");
                }
            }
        }
        private string _OBJ_SideEntry;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_RegularCourses
        {
            get { return _OBJ_RegularCourses; }
            set
            {
                if (_OBJ_RegularCourses != value)
                {
                    ReportPropertyChanging("OBJ_RegularCourses");
                    _OBJ_RegularCourses = value;
                    ReportPropertyChanged("OBJ_RegularCourses");
                }
            }
        }
        private string _OBJ_RegularCourses;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SoffitStyle
        {
            get { return _OBJ_SoffitStyle; }
            set
            {
                if (_OBJ_SoffitStyle != value)
                {
                    ReportPropertyChanging("OBJ_SoffitStyle");
                    _OBJ_SoffitStyle = value;
                    ReportPropertyChanged("OBJ_SoffitStyle");
                }
            }
        }
        private string _OBJ_SoffitStyle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ClientKey
        {
            get { return _OBJ_ClientKey; }
            set
            {
                if (_OBJ_ClientKey != value)
                {
                    ReportPropertyChanging("OBJ_ClientKey");
                    _OBJ_ClientKey = value;
                    ReportPropertyChanged("OBJ_ClientKey");
                }
            }
        }
        private string _OBJ_ClientKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_NodeInvert
        {
            get { return _OBJ_NodeInvert; }
            set
            {
                if (_OBJ_NodeInvert != value)
                {
                    ReportPropertyChanging("OBJ_NodeInvert");
                    _OBJ_NodeInvert = value;
                    ReportPropertyChanged("OBJ_NodeInvert");
                }
            }
        }
        private decimal? _OBJ_NodeInvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_NodeID
        {
            get { return _OBJ_NodeID; }
            set
            {
                if (_OBJ_NodeID != value)
                {
                    ReportPropertyChanging("OBJ_NodeID");
                    _OBJ_NodeID = value;
                    ReportPropertyChanged("OBJ_NodeID");
                }
            }
        }
        private string _OBJ_NodeID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_PointID
        {
            get { return _OBJ_PointID; }
            set
            {
                if (_OBJ_PointID != value)
                {
                    ReportPropertyChanging("OBJ_PointID");
                    _OBJ_PointID = value;
                    ReportPropertyChanged("OBJ_PointID");
                }
            }
        }
        private string _OBJ_PointID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_PointName
        {
            get { return _OBJ_PointName; }
            set
            {
                if (_OBJ_PointName != value)
                {
                    ReportPropertyChanging("OBJ_PointName");
                    _OBJ_PointName = value;
                    ReportPropertyChanged("OBJ_PointName");
                }
            }
        }
        private string _OBJ_PointName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_CoF
        {
            get { return _OBJ_CoF; }
            set
            {
                if (_OBJ_CoF != value)
                {
                    ReportPropertyChanging("OBJ_CoF");
                    _OBJ_CoF = value;
                    ReportPropertyChanged("OBJ_CoF");
                }
            }
        }
        private decimal? _OBJ_CoF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_DimBST
        {
            get { return _OBJ_DimBST; }
            set
            {
                if (_OBJ_DimBST != value)
                {
                    ReportPropertyChanging("OBJ_DimBST");
                    _OBJ_DimBST = value;
                    ReportPropertyChanged("OBJ_DimBST");
                }
            }
        }
        private string _OBJ_DimBST;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_MaterialBST
        {
            get { return _OBJ_MaterialBST; }
            set
            {
                if (_OBJ_MaterialBST != value)
                {
                    ReportPropertyChanging("OBJ_MaterialBST");
                    _OBJ_MaterialBST = value;
                    ReportPropertyChanged("OBJ_MaterialBST");
                }
            }
        }
        private string _OBJ_MaterialBST;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FlapValue
        {
            get { return _OBJ_FlapValue; }
            set
            {
                if (_OBJ_FlapValue != value)
                {
                    ReportPropertyChanging("OBJ_FlapValue");
                    _OBJ_FlapValue = value;
                    ReportPropertyChanged("OBJ_FlapValue");
                }
            }
        }
        private string _OBJ_FlapValue;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Orifice
        {
            get { return _OBJ_Orifice; }
            set
            {
                if (_OBJ_Orifice != value)
                {
                    ReportPropertyChanging("OBJ_Orifice");
                    _OBJ_Orifice = value;
                    ReportPropertyChanged("OBJ_Orifice");
                }
            }
        }
        private string _OBJ_Orifice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SluiceGate
        {
            get { return _OBJ_SluiceGate; }
            set
            {
                if (_OBJ_SluiceGate != value)
                {
                    ReportPropertyChanging("OBJ_SluiceGate");
                    _OBJ_SluiceGate = value;
                    ReportPropertyChanged("OBJ_SluiceGate");
                }
            }
        }
        private string _OBJ_SluiceGate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Weir
        {
            get { return _OBJ_Weir; }
            set
            {
                if (_OBJ_Weir != value)
                {
                    ReportPropertyChanging("OBJ_Weir");
                    _OBJ_Weir = value;
                    ReportPropertyChanged("OBJ_Weir");
                }
            }
        }
        private string _OBJ_Weir;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Screens
        {
            get { return _OBJ_Screens; }
            set
            {
                if (_OBJ_Screens != value)
                {
                    ReportPropertyChanging("OBJ_Screens");
                    _OBJ_Screens = value;
                    ReportPropertyChanged("OBJ_Screens");
                }
            }
        }
        private string _OBJ_Screens;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Penstock
        {
            get { return _OBJ_Penstock; }
            set
            {
                if (_OBJ_Penstock != value)
                {
                    ReportPropertyChanging("OBJ_Penstock");
                    _OBJ_Penstock = value;
                    ReportPropertyChanged("OBJ_Penstock");
                }
            }
        }
        private string _OBJ_Penstock;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Flume
        {
            get { return _OBJ_Flume; }
            set
            {
                if (_OBJ_Flume != value)
                {
                    ReportPropertyChanging("OBJ_Flume");
                    _OBJ_Flume = value;
                    ReportPropertyChanged("OBJ_Flume");
                }
            }
        }
        private string _OBJ_Flume;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Baffle
        {
            get { return _OBJ_Baffle; }
            set
            {
                if (_OBJ_Baffle != value)
                {
                    ReportPropertyChanging("OBJ_Baffle");
                    _OBJ_Baffle = value;
                    ReportPropertyChanged("OBJ_Baffle");
                }
            }
        }
        private string _OBJ_Baffle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_HangWall
        {
            get { return _OBJ_HangWall; }
            set
            {
                if (_OBJ_HangWall != value)
                {
                    ReportPropertyChanging("OBJ_HangWall");
                    _OBJ_HangWall = value;
                    ReportPropertyChanged("OBJ_HangWall");
                }
            }
        }
        private string _OBJ_HangWall;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Grating
        {
            get { return _OBJ_Grating; }
            set
            {
                if (_OBJ_Grating != value)
                {
                    ReportPropertyChanging("OBJ_Grating");
                    _OBJ_Grating = value;
                    ReportPropertyChanged("OBJ_Grating");
                }
            }
        }
        private string _OBJ_Grating;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Throttle
        {
            get { return _OBJ_Throttle; }
            set
            {
                if (_OBJ_Throttle != value)
                {
                    ReportPropertyChanging("OBJ_Throttle");
                    _OBJ_Throttle = value;
                    ReportPropertyChanged("OBJ_Throttle");
                }
            }
        }
        private string _OBJ_Throttle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_HandStop
        {
            get { return _OBJ_HandStop; }
            set
            {
                if (_OBJ_HandStop != value)
                {
                    ReportPropertyChanging("OBJ_HandStop");
                    _OBJ_HandStop = value;
                    ReportPropertyChanged("OBJ_HandStop");
                }
            }
        }
        private string _OBJ_HandStop;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_PriorityRegister
        {
            get { return _OBJ_PriorityRegister; }
            set
            {
                if (_OBJ_PriorityRegister != value)
                {
                    ReportPropertyChanging("OBJ_PriorityRegister");
                    _OBJ_PriorityRegister = value;
                    ReportPropertyChanged("OBJ_PriorityRegister");
                }
            }
        }
        private string _OBJ_PriorityRegister;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Offset
        {
            get { return _OBJ_Offset; }
            set
            {
                if (_OBJ_Offset != value)
                {
                    ReportPropertyChanging("OBJ_Offset");
                    _OBJ_Offset = value;
                    ReportPropertyChanged("OBJ_Offset");
                }
            }
        }
        private decimal? _OBJ_Offset;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_AccessPoint
        {
            get { return _OBJ_AccessPoint; }
            set
            {
                if (_OBJ_AccessPoint != value)
                {
                    ReportPropertyChanging("OBJ_AccessPoint");
                    _OBJ_AccessPoint = value;
                    ReportPropertyChanged("OBJ_AccessPoint");
                }
            }
        }
        private string _OBJ_AccessPoint;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Foreign_REF
        {
            get { return _OBJ_Foreign_REF; }
            set
            {
                if (_OBJ_Foreign_REF != value)
                {
                    ReportPropertyChanging("OBJ_Foreign_REF");
                    _OBJ_Foreign_REF = value;
                    ReportPropertyChanged("OBJ_Foreign_REF");
                }
            }
        }
        private string _OBJ_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_SortOrder
        {
            get { return _OBJ_SortOrder; }
            set
            {
                if (_OBJ_SortOrder != value)
                {
                    ReportPropertyChanging("OBJ_SortOrder");
                    _OBJ_SortOrder = value;
                    ReportPropertyChanged("OBJ_SortOrder");
                }
            }
        }
        private int? _OBJ_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_SysData
        {
            get { return _OBJ_SysData; }
            set
            {
                if (_OBJ_SysData != value)
                {
                    ReportPropertyChanging("OBJ_SysData");
                    _OBJ_SysData = value;
                    ReportPropertyChanged("OBJ_SysData");
                }
            }
        }
        private decimal? _OBJ_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? OBJ_SysControl
        {
            get { return _OBJ_SysControl; }
            set
            {
                if (_OBJ_SysControl != value)
                {
                    ReportPropertyChanging("OBJ_SysControl");
                    _OBJ_SysControl = value;
                    ReportPropertyChanged("OBJ_SysControl");
                }
            }
        }
        private long? _OBJ_SysControl;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_Deleted
        {
            get { return _OBJ_Deleted; }
            set
            {
                if (_OBJ_Deleted != value)
                {
                    ReportPropertyChanging("OBJ_Deleted");
                    _OBJ_Deleted = value;
                    ReportPropertyChanged("OBJ_Deleted");
                }
            }
        }
        private DateTime? _OBJ_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBJ_TimeStamp
        {
            get { return _OBJ_TimeStamp; }
            set
            {
                if (_OBJ_TimeStamp != value)
                {
                    ReportPropertyChanging("OBJ_TimeStamp");
                    _OBJ_TimeStamp = value;
                    ReportPropertyChanged("OBJ_TimeStamp");
                }
            }
        }
        private DateTime? _OBJ_TimeStamp;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_ActivityType
        {
            get { return _OBJ_ActivityType; }
            set
            {
                if (_OBJ_ActivityType != value)
                {
                    ReportPropertyChanging("OBJ_ActivityType");
                    _OBJ_ActivityType = value;
                    ReportPropertyChanged("OBJ_ActivityType");
                }
            }
        }
        private int? _OBJ_ActivityType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Instrumented
        {
            get { return _OBJ_Instrumented; }
            set
            {
                if (_OBJ_Instrumented != value)
                {
                    ReportPropertyChanging("OBJ_Instrumented");
                    _OBJ_Instrumented = value;
                    ReportPropertyChanged("OBJ_Instrumented");
                }
            }
        }
        private string _OBJ_Instrumented;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Maintenance
        {
            get { return _OBJ_Maintenance; }
            set
            {
                if (_OBJ_Maintenance != value)
                {
                    ReportPropertyChanging("OBJ_Maintenance");
                    _OBJ_Maintenance = value;
                    ReportPropertyChanged("OBJ_Maintenance");
                }
            }
        }
        private string _OBJ_Maintenance;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_RequiresReview
        {
            get { return _OBJ_RequiresReview; }
            set
            {
                if (_OBJ_RequiresReview != value)
                {
                    ReportPropertyChanging("OBJ_RequiresReview");
                    _OBJ_RequiresReview = value;
                    ReportPropertyChanged("OBJ_RequiresReview");
                }
            }
        }
        private string _OBJ_RequiresReview;

        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_NODINSP_NODE", "NODINSP")]
        public EntityCollection<NODINSP> NODINSP
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODINSP>("WCUSERModel.FK_NODINSP_NODE", "NODINSP"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODINSP>("WCUSERModel.FK_NODINSP_NODE", "NODINSP", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_NODPART_NODE", "NODPART")]
        public EntityCollection<NODPART> NODPART
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODPART>("WCUSERModel.FK_NODPART_NODE", "NODPART"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODPART>("WCUSERModel.FK_NODPART_NODE", "NODPART", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_NODENTRY_NODE", "NODENTRY")]
        public EntityCollection<NODENTRY> NODENTRY
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODENTRY>("WCUSERModel.FK_NODENTRY_NODE", "NODENTRY"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODENTRY>("WCUSERModel.FK_NODENTRY_NODE", "NODENTRY", value);
                }
            }
        }
    }
}
