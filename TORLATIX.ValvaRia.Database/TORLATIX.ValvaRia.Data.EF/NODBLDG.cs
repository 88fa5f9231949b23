// Generated from the NODBLDG table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODBLDG row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODBLDG")]
    [Serializable]
    public partial class NODBLDG : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid NOB_PK
        {
            get { return _NOB_PK; }
            set
            {
                if (_NOB_PK != value)
                {
                    ReportPropertyChanging("NOB_PK");
                    _NOB_PK = value;
                    ReportPropertyChanged("NOB_PK");
                }
            }
        }
        private Guid _NOB_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid NOB_Node_FK
        {
            get { return _NOB_Node_FK; }
            set
            {
                if (_NOB_Node_FK != value)
                {
                    ReportPropertyChanging("NOB_Node_FK");
                    _NOB_Node_FK = value;
                    ReportPropertyChanged("NOB_Node_FK");
                }
            }
        }
        private Guid _NOB_Node_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOB_Building_REF
        {
            get { return _NOB_Building_REF; }
            set
            {
                if (_NOB_Building_REF != value)
                {
                    ReportPropertyChanging("NOB_Building_REF");
                    _NOB_Building_REF = value;
                    ReportPropertyChanged("NOB_Building_REF");
                }
            }
        }
        private Guid? _NOB_Building_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Key
        {
            get { return _NOB_Key; }
            set
            {
                if (_NOB_Key != value)
                {
                    ReportPropertyChanging("NOB_Key");
                    _NOB_Key = value;
                    ReportPropertyChanged("NOB_Key");
                }
            }
        }
        private string _NOB_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Type
        {
            get { return _NOB_Type; }
            set
            {
                if (_NOB_Type != value)
                {
                    ReportPropertyChanging("NOB_Type");
                    _NOB_Type = value;
                    ReportPropertyChanged("NOB_Type");
                }
            }
        }
        private string _NOB_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Number
        {
            get { return _NOB_Number; }
            set
            {
                if (_NOB_Number != value)
                {
                    ReportPropertyChanging("NOB_Number");
                    _NOB_Number = value;
                    ReportPropertyChanged("NOB_Number");
                }
            }
        }
        private string _NOB_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOB_Manufacturer_REF
        {
            get { return _NOB_Manufacturer_REF; }
            set
            {
                if (_NOB_Manufacturer_REF != value)
                {
                    ReportPropertyChanging("NOB_Manufacturer_REF");
                    _NOB_Manufacturer_REF = value;
                    ReportPropertyChanged("NOB_Manufacturer_REF");
                }
            }
        }
        private Guid? _NOB_Manufacturer_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_BuildingType
        {
            get { return _NOB_BuildingType; }
            set
            {
                if (_NOB_BuildingType != value)
                {
                    ReportPropertyChanging("NOB_BuildingType");
                    _NOB_BuildingType = value;
                    ReportPropertyChanged("NOB_BuildingType");
                }
            }
        }
        private string _NOB_BuildingType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_BuildingClass
        {
            get { return _NOB_BuildingClass; }
            set
            {
                if (_NOB_BuildingClass != value)
                {
                    ReportPropertyChanging("NOB_BuildingClass");
                    _NOB_BuildingClass = value;
                    ReportPropertyChanged("NOB_BuildingClass");
                }
            }
        }
        private string _NOB_BuildingClass;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_InventoryNumber
        {
            get { return _NOB_InventoryNumber; }
            set
            {
                if (_NOB_InventoryNumber != value)
                {
                    ReportPropertyChanging("NOB_InventoryNumber");
                    _NOB_InventoryNumber = value;
                    ReportPropertyChanged("NOB_InventoryNumber");
                }
            }
        }
        private string _NOB_InventoryNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Function
        {
            get { return _NOB_Function; }
            set
            {
                if (_NOB_Function != value)
                {
                    ReportPropertyChanging("NOB_Function");
                    _NOB_Function = value;
                    ReportPropertyChanged("NOB_Function");
                }
            }
        }
        private string _NOB_Function;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Object
        {
            get { return _NOB_Object; }
            set
            {
                if (_NOB_Object != value)
                {
                    ReportPropertyChanging("NOB_Object");
                    _NOB_Object = value;
                    ReportPropertyChanged("NOB_Object");
                }
            }
        }
        private string _NOB_Object;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_ObjectType
        {
            get { return _NOB_ObjectType; }
            set
            {
                if (_NOB_ObjectType != value)
                {
                    ReportPropertyChanging("NOB_ObjectType");
                    _NOB_ObjectType = value;
                    ReportPropertyChanged("NOB_ObjectType");
                }
            }
        }
        private string _NOB_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_TopCoverSize1
        {
            get { return _NOB_TopCoverSize1; }
            set
            {
                if (_NOB_TopCoverSize1 != value)
                {
                    ReportPropertyChanging("NOB_TopCoverSize1");
                    _NOB_TopCoverSize1 = value;
                    ReportPropertyChanged("NOB_TopCoverSize1");
                }
            }
        }
        private decimal? _NOB_TopCoverSize1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_TopCoverSize2
        {
            get { return _NOB_TopCoverSize2; }
            set
            {
                if (_NOB_TopCoverSize2 != value)
                {
                    ReportPropertyChanging("NOB_TopCoverSize2");
                    _NOB_TopCoverSize2 = value;
                    ReportPropertyChanged("NOB_TopCoverSize2");
                }
            }
        }
        private decimal? _NOB_TopCoverSize2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_TopCoverHeight
        {
            get { return _NOB_TopCoverHeight; }
            set
            {
                if (_NOB_TopCoverHeight != value)
                {
                    ReportPropertyChanging("NOB_TopCoverHeight");
                    _NOB_TopCoverHeight = value;
                    ReportPropertyChanged("NOB_TopCoverHeight");
                }
            }
        }
        private decimal? _NOB_TopCoverHeight;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_BottomCoverSize1
        {
            get { return _NOB_BottomCoverSize1; }
            set
            {
                if (_NOB_BottomCoverSize1 != value)
                {
                    ReportPropertyChanging("NOB_BottomCoverSize1");
                    _NOB_BottomCoverSize1 = value;
                    ReportPropertyChanged("NOB_BottomCoverSize1");
                }
            }
        }
        private decimal? _NOB_BottomCoverSize1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_BottomCoverSize2
        {
            get { return _NOB_BottomCoverSize2; }
            set
            {
                if (_NOB_BottomCoverSize2 != value)
                {
                    ReportPropertyChanging("NOB_BottomCoverSize2");
                    _NOB_BottomCoverSize2 = value;
                    ReportPropertyChanged("NOB_BottomCoverSize2");
                }
            }
        }
        private decimal? _NOB_BottomCoverSize2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_BottomCoverHeight
        {
            get { return _NOB_BottomCoverHeight; }
            set
            {
                if (_NOB_BottomCoverHeight != value)
                {
                    ReportPropertyChanging("NOB_BottomCoverHeight");
                    _NOB_BottomCoverHeight = value;
                    ReportPropertyChanged("NOB_BottomCoverHeight");
                }
            }
        }
        private decimal? _NOB_BottomCoverHeight;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_TopSize1
        {
            get { return _NOB_TopSize1; }
            set
            {
                if (_NOB_TopSize1 != value)
                {
                    ReportPropertyChanging("NOB_TopSize1");
                    _NOB_TopSize1 = value;
                    ReportPropertyChanged("NOB_TopSize1");
                }
            }
        }
        private decimal? _NOB_TopSize1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_TopSize2
        {
            get { return _NOB_TopSize2; }
            set
            {
                if (_NOB_TopSize2 != value)
                {
                    ReportPropertyChanging("NOB_TopSize2");
                    _NOB_TopSize2 = value;
                    ReportPropertyChanged("NOB_TopSize2");
                }
            }
        }
        private decimal? _NOB_TopSize2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_TopHeight
        {
            get { return _NOB_TopHeight; }
            set
            {
                if (_NOB_TopHeight != value)
                {
                    ReportPropertyChanging("NOB_TopHeight");
                    _NOB_TopHeight = value;
                    ReportPropertyChanged("NOB_TopHeight");
                }
            }
        }
        private decimal? _NOB_TopHeight;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_BottomSize1
        {
            get { return _NOB_BottomSize1; }
            set
            {
                if (_NOB_BottomSize1 != value)
                {
                    ReportPropertyChanging("NOB_BottomSize1");
                    _NOB_BottomSize1 = value;
                    ReportPropertyChanged("NOB_BottomSize1");
                }
            }
        }
        private decimal? _NOB_BottomSize1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_BottomSize2
        {
            get { return _NOB_BottomSize2; }
            set
            {
                if (_NOB_BottomSize2 != value)
                {
                    ReportPropertyChanging("NOB_BottomSize2");
                    _NOB_BottomSize2 = value;
                    ReportPropertyChanged("NOB_BottomSize2");
                }
            }
        }
        private decimal? _NOB_BottomSize2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_BottomHeight
        {
            get { return _NOB_BottomHeight; }
            set
            {
                if (_NOB_BottomHeight != value)
                {
                    ReportPropertyChanging("NOB_BottomHeight");
                    _NOB_BottomHeight = value;
                    ReportPropertyChanged("NOB_BottomHeight");
                }
            }
        }
        private decimal? _NOB_BottomHeight;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_SensorPosition
        {
            get { return _NOB_SensorPosition; }
            set
            {
                if (_NOB_SensorPosition != value)
                {
                    ReportPropertyChanging("NOB_SensorPosition");
                    _NOB_SensorPosition = value;
                    ReportPropertyChanged("NOB_SensorPosition");
                }
            }
        }
        private decimal? _NOB_SensorPosition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Material
        {
            get { return _NOB_Material; }
            set
            {
                if (_NOB_Material != value)
                {
                    ReportPropertyChanging("NOB_Material");
                    _NOB_Material = value;
                    ReportPropertyChanged("NOB_Material");
                }
            }
        }
        private string _NOB_Material;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Protection
        {
            get { return _NOB_Protection; }
            set
            {
                if (_NOB_Protection != value)
                {
                    ReportPropertyChanging("NOB_Protection");
                    _NOB_Protection = value;
                    ReportPropertyChanged("NOB_Protection");
                }
            }
        }
        private string _NOB_Protection;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Sealing
        {
            get { return _NOB_Sealing; }
            set
            {
                if (_NOB_Sealing != value)
                {
                    ReportPropertyChanging("NOB_Sealing");
                    _NOB_Sealing = value;
                    ReportPropertyChanged("NOB_Sealing");
                }
            }
        }
        private string _NOB_Sealing;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Bypass
        {
            get { return _NOB_Bypass; }
            set
            {
                if (_NOB_Bypass != value)
                {
                    ReportPropertyChanging("NOB_Bypass");
                    _NOB_Bypass = value;
                    ReportPropertyChanged("NOB_Bypass");
                }
            }
        }
        private string _NOB_Bypass;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Certifiacte
        {
            get { return _NOB_Certifiacte; }
            set
            {
                if (_NOB_Certifiacte != value)
                {
                    ReportPropertyChanging("NOB_Certifiacte");
                    _NOB_Certifiacte = value;
                    ReportPropertyChanged("NOB_Certifiacte");
                }
            }
        }
        private string _NOB_Certifiacte;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOB_NumberOfCones
        {
            get { return _NOB_NumberOfCones; }
            set
            {
                if (_NOB_NumberOfCones != value)
                {
                    ReportPropertyChanging("NOB_NumberOfCones");
                    _NOB_NumberOfCones = value;
                    ReportPropertyChanged("NOB_NumberOfCones");
                }
            }
        }
        private int? _NOB_NumberOfCones;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOB_Cover_REF
        {
            get { return _NOB_Cover_REF; }
            set
            {
                if (_NOB_Cover_REF != value)
                {
                    ReportPropertyChanging("NOB_Cover_REF");
                    _NOB_Cover_REF = value;
                    ReportPropertyChanged("NOB_Cover_REF");
                }
            }
        }
        private Guid? _NOB_Cover_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOB_Entry_REF
        {
            get { return _NOB_Entry_REF; }
            set
            {
                if (_NOB_Entry_REF != value)
                {
                    ReportPropertyChanging("NOB_Entry_REF");
                    _NOB_Entry_REF = value;
                    ReportPropertyChanged("NOB_Entry_REF");
                }
            }
        }
        private Guid? _NOB_Entry_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOB_Point_REF
        {
            get { return _NOB_Point_REF; }
            set
            {
                if (_NOB_Point_REF != value)
                {
                    ReportPropertyChanging("NOB_Point_REF");
                    _NOB_Point_REF = value;
                    ReportPropertyChanged("NOB_Point_REF");
                }
            }
        }
        private Guid? _NOB_Point_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_InflowHeight
        {
            get { return _NOB_InflowHeight; }
            set
            {
                if (_NOB_InflowHeight != value)
                {
                    ReportPropertyChanging("NOB_InflowHeight");
                    _NOB_InflowHeight = value;
                    ReportPropertyChanged("NOB_InflowHeight");
                }
            }
        }
        private decimal? _NOB_InflowHeight;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_OutflowHeight
        {
            get { return _NOB_OutflowHeight; }
            set
            {
                if (_NOB_OutflowHeight != value)
                {
                    ReportPropertyChanging("NOB_OutflowHeight");
                    _NOB_OutflowHeight = value;
                    ReportPropertyChanged("NOB_OutflowHeight");
                }
            }
        }
        private decimal? _NOB_OutflowHeight;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOB_ConstructionDate
        {
            get { return _NOB_ConstructionDate; }
            set
            {
                if (_NOB_ConstructionDate != value)
                {
                    ReportPropertyChanging("NOB_ConstructionDate");
                    _NOB_ConstructionDate = value;
                    ReportPropertyChanged("NOB_ConstructionDate");
                }
            }
        }
        private DateTime? _NOB_ConstructionDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_ConstructionDateText
        {
            get { return _NOB_ConstructionDateText; }
            set
            {
                if (_NOB_ConstructionDateText != value)
                {
                    ReportPropertyChanging("NOB_ConstructionDateText");
                    _NOB_ConstructionDateText = value;
                    ReportPropertyChanged("NOB_ConstructionDateText");
                }
            }
        }
        private string _NOB_ConstructionDateText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOB_RenewDate
        {
            get { return _NOB_RenewDate; }
            set
            {
                if (_NOB_RenewDate != value)
                {
                    ReportPropertyChanging("NOB_RenewDate");
                    _NOB_RenewDate = value;
                    ReportPropertyChanged("NOB_RenewDate");
                }
            }
        }
        private DateTime? _NOB_RenewDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOB_StartupDate
        {
            get { return _NOB_StartupDate; }
            set
            {
                if (_NOB_StartupDate != value)
                {
                    ReportPropertyChanging("NOB_StartupDate");
                    _NOB_StartupDate = value;
                    ReportPropertyChanged("NOB_StartupDate");
                }
            }
        }
        private DateTime? _NOB_StartupDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_DataState
        {
            get { return _NOB_DataState; }
            set
            {
                if (_NOB_DataState != value)
                {
                    ReportPropertyChanging("NOB_DataState");
                    _NOB_DataState = value;
                    ReportPropertyChanged("NOB_DataState");
                }
            }
        }
        private string _NOB_DataState;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Memo
        {
            get { return _NOB_Memo; }
            set
            {
                if (_NOB_Memo != value)
                {
                    ReportPropertyChanging("NOB_Memo");
                    _NOB_Memo = value;
                    ReportPropertyChanged("NOB_Memo");
                }
            }
        }
        private string _NOB_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_Surface
        {
            get { return _NOB_Surface; }
            set
            {
                if (_NOB_Surface != value)
                {
                    ReportPropertyChanging("NOB_Surface");
                    _NOB_Surface = value;
                    ReportPropertyChanged("NOB_Surface");
                }
            }
        }
        private decimal? _NOB_Surface;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_SurfaceTank
        {
            get { return _NOB_SurfaceTank; }
            set
            {
                if (_NOB_SurfaceTank != value)
                {
                    ReportPropertyChanging("NOB_SurfaceTank");
                    _NOB_SurfaceTank = value;
                    ReportPropertyChanged("NOB_SurfaceTank");
                }
            }
        }
        private decimal? _NOB_SurfaceTank;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_SurfaceExtra
        {
            get { return _NOB_SurfaceExtra; }
            set
            {
                if (_NOB_SurfaceExtra != value)
                {
                    ReportPropertyChanging("NOB_SurfaceExtra");
                    _NOB_SurfaceExtra = value;
                    ReportPropertyChanged("NOB_SurfaceExtra");
                }
            }
        }
        private decimal? _NOB_SurfaceExtra;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_SurfaceOther
        {
            get { return _NOB_SurfaceOther; }
            set
            {
                if (_NOB_SurfaceOther != value)
                {
                    ReportPropertyChanging("NOB_SurfaceOther");
                    _NOB_SurfaceOther = value;
                    ReportPropertyChanged("NOB_SurfaceOther");
                }
            }
        }
        private decimal? _NOB_SurfaceOther;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_SurfaceSensor
        {
            get { return _NOB_SurfaceSensor; }
            set
            {
                if (_NOB_SurfaceSensor != value)
                {
                    ReportPropertyChanging("NOB_SurfaceSensor");
                    _NOB_SurfaceSensor = value;
                    ReportPropertyChanged("NOB_SurfaceSensor");
                }
            }
        }
        private decimal? _NOB_SurfaceSensor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_Volume
        {
            get { return _NOB_Volume; }
            set
            {
                if (_NOB_Volume != value)
                {
                    ReportPropertyChanging("NOB_Volume");
                    _NOB_Volume = value;
                    ReportPropertyChanged("NOB_Volume");
                }
            }
        }
        private decimal? _NOB_Volume;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_VolumeExtra
        {
            get { return _NOB_VolumeExtra; }
            set
            {
                if (_NOB_VolumeExtra != value)
                {
                    ReportPropertyChanging("NOB_VolumeExtra");
                    _NOB_VolumeExtra = value;
                    ReportPropertyChanged("NOB_VolumeExtra");
                }
            }
        }
        private decimal? _NOB_VolumeExtra;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_VolumnOther
        {
            get { return _NOB_VolumnOther; }
            set
            {
                if (_NOB_VolumnOther != value)
                {
                    ReportPropertyChanging("NOB_VolumnOther");
                    _NOB_VolumnOther = value;
                    ReportPropertyChanged("NOB_VolumnOther");
                }
            }
        }
        private decimal? _NOB_VolumnOther;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOB_InletBranches
        {
            get { return _NOB_InletBranches; }
            set
            {
                if (_NOB_InletBranches != value)
                {
                    ReportPropertyChanging("NOB_InletBranches");
                    _NOB_InletBranches = value;
                    ReportPropertyChanged("NOB_InletBranches");
                }
            }
        }
        private int? _NOB_InletBranches;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_InletLists
        {
            get { return _NOB_InletLists; }
            set
            {
                if (_NOB_InletLists != value)
                {
                    ReportPropertyChanging("NOB_InletLists");
                    _NOB_InletLists = value;
                    ReportPropertyChanged("NOB_InletLists");
                }
            }
        }
        private string _NOB_InletLists;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOB_Foreign_REF
        {
            get { return _NOB_Foreign_REF; }
            set
            {
                if (_NOB_Foreign_REF != value)
                {
                    ReportPropertyChanging("NOB_Foreign_REF");
                    _NOB_Foreign_REF = value;
                    ReportPropertyChanged("NOB_Foreign_REF");
                }
            }
        }
        private string _NOB_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOB_SortOrder
        {
            get { return _NOB_SortOrder; }
            set
            {
                if (_NOB_SortOrder != value)
                {
                    ReportPropertyChanging("NOB_SortOrder");
                    _NOB_SortOrder = value;
                    ReportPropertyChanged("NOB_SortOrder");
                }
            }
        }
        private int? _NOB_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOB_SysData
        {
            get { return _NOB_SysData; }
            set
            {
                if (_NOB_SysData != value)
                {
                    ReportPropertyChanging("NOB_SysData");
                    _NOB_SysData = value;
                    ReportPropertyChanged("NOB_SysData");
                }
            }
        }
        private decimal? _NOB_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOB_Deleted
        {
            get { return _NOB_Deleted; }
            set
            {
                if (_NOB_Deleted != value)
                {
                    ReportPropertyChanging("NOB_Deleted");
                    _NOB_Deleted = value;
                    ReportPropertyChanged("NOB_Deleted");
                }
            }
        }
        private DateTime? _NOB_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOB_TimeStamp
        {
            get { return _NOB_TimeStamp; }
            set
            {
                if (_NOB_TimeStamp != value)
                {
                    ReportPropertyChanging("NOB_TimeStamp");
                    _NOB_TimeStamp = value;
                    ReportPropertyChanged("NOB_TimeStamp");
                }
            }
        }
        private DateTime? _NOB_TimeStamp;
    }
}
