// Generated from the NODPART table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODPART row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODPART")]
    [Serializable]
    public partial class NODPART : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid NOP_PK
        {
            get { return _NOP_PK; }
            set
            {
                if (_NOP_PK != value)
                {
                    ReportPropertyChanging("NOP_PK");
                    _NOP_PK = value;
                    ReportPropertyChanged("NOP_PK");
                }
            }
        }
        private Guid _NOP_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid NOP_Node_FK
        {
            get { return _NOP_Node_FK; }
            set
            {
                if (_NOP_Node_FK != value)
                {
                    ReportPropertyChanging("NOP_Node_FK");
                    _NOP_Node_FK = value;
                    ReportPropertyChanged("NOP_Node_FK");
                }
            }
        }
        private Guid _NOP_Node_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Key
        {
            get { return _NOP_Key; }
            set
            {
                if (_NOP_Key != value)
                {
                    ReportPropertyChanging("NOP_Key");
                    _NOP_Key = value;
                    ReportPropertyChanged("NOP_Key");
                }
            }
        }
        private string _NOP_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Type
        {
            get { return _NOP_Type; }
            set
            {
                if (_NOP_Type != value)
                {
                    ReportPropertyChanging("NOP_Type");
                    _NOP_Type = value;
                    ReportPropertyChanged("NOP_Type");
                }
            }
        }
        private string _NOP_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_System
        {
            get { return _NOP_System; }
            set
            {
                if (_NOP_System != value)
                {
                    ReportPropertyChanging("NOP_System");
                    _NOP_System = value;
                    ReportPropertyChanged("NOP_System");
                }
            }
        }
        private string _NOP_System;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Class
        {
            get { return _NOP_Class; }
            set
            {
                if (_NOP_Class != value)
                {
                    ReportPropertyChanging("NOP_Class");
                    _NOP_Class = value;
                    ReportPropertyChanged("NOP_Class");
                }
            }
        }
        private string _NOP_Class;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Description
        {
            get { return _NOP_Description; }
            set
            {
                if (_NOP_Description != value)
                {
                    ReportPropertyChanging("NOP_Description");
                    _NOP_Description = value;
                    ReportPropertyChanged("NOP_Description");
                }
            }
        }
        private string _NOP_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Number
        {
            get { return _NOP_Number; }
            set
            {
                if (_NOP_Number != value)
                {
                    ReportPropertyChanging("NOP_Number");
                    _NOP_Number = value;
                    ReportPropertyChanged("NOP_Number");
                }
            }
        }
        private string _NOP_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_DepthTo
        {
            get { return _NOP_DepthTo; }
            set
            {
                if (_NOP_DepthTo != value)
                {
                    ReportPropertyChanging("NOP_DepthTo");
                    _NOP_DepthTo = value;
                    ReportPropertyChanged("NOP_DepthTo");
                }
            }
        }
        private decimal? _NOP_DepthTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_PartType
        {
            get { return _NOP_PartType; }
            set
            {
                if (_NOP_PartType != value)
                {
                    ReportPropertyChanging("NOP_PartType");
                    _NOP_PartType = value;
                    ReportPropertyChanged("NOP_PartType");
                }
            }
        }
        private string _NOP_PartType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_CoverType
        {
            get { return _NOP_CoverType; }
            set
            {
                if (_NOP_CoverType != value)
                {
                    ReportPropertyChanging("NOP_CoverType");
                    _NOP_CoverType = value;
                    ReportPropertyChanged("NOP_CoverType");
                }
            }
        }
        private int? _NOP_CoverType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_InsertType
        {
            get { return _NOP_InsertType; }
            set
            {
                if (_NOP_InsertType != value)
                {
                    ReportPropertyChanging("NOP_InsertType");
                    _NOP_InsertType = value;
                    ReportPropertyChanged("NOP_InsertType");
                }
            }
        }
        private string _NOP_InsertType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Shape
        {
            get { return _NOP_Shape; }
            set
            {
                if (_NOP_Shape != value)
                {
                    ReportPropertyChanging("NOP_Shape");
                    _NOP_Shape = value;
                    ReportPropertyChanged("NOP_Shape");
                }
            }
        }
        private string _NOP_Shape;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_Size1
        {
            get { return _NOP_Size1; }
            set
            {
                if (_NOP_Size1 != value)
                {
                    ReportPropertyChanging("NOP_Size1");
                    _NOP_Size1 = value;
                    ReportPropertyChanged("NOP_Size1");
                }
            }
        }
        private decimal? _NOP_Size1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_Size2
        {
            get { return _NOP_Size2; }
            set
            {
                if (_NOP_Size2 != value)
                {
                    ReportPropertyChanging("NOP_Size2");
                    _NOP_Size2 = value;
                    ReportPropertyChanged("NOP_Size2");
                }
            }
        }
        private decimal? _NOP_Size2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_Height
        {
            get { return _NOP_Height; }
            set
            {
                if (_NOP_Height != value)
                {
                    ReportPropertyChanging("NOP_Height");
                    _NOP_Height = value;
                    ReportPropertyChanged("NOP_Height");
                }
            }
        }
        private decimal? _NOP_Height;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_HoleSize
        {
            get { return _NOP_HoleSize; }
            set
            {
                if (_NOP_HoleSize != value)
                {
                    ReportPropertyChanging("NOP_HoleSize");
                    _NOP_HoleSize = value;
                    ReportPropertyChanged("NOP_HoleSize");
                }
            }
        }
        private string _NOP_HoleSize;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_BearingDia
        {
            get { return _NOP_BearingDia; }
            set
            {
                if (_NOP_BearingDia != value)
                {
                    ReportPropertyChanging("NOP_BearingDia");
                    _NOP_BearingDia = value;
                    ReportPropertyChanged("NOP_BearingDia");
                }
            }
        }
        private decimal? _NOP_BearingDia;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_BearingWidth
        {
            get { return _NOP_BearingWidth; }
            set
            {
                if (_NOP_BearingWidth != value)
                {
                    ReportPropertyChanging("NOP_BearingWidth");
                    _NOP_BearingWidth = value;
                    ReportPropertyChanged("NOP_BearingWidth");
                }
            }
        }
        private decimal? _NOP_BearingWidth;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_HoleDia
        {
            get { return _NOP_HoleDia; }
            set
            {
                if (_NOP_HoleDia != value)
                {
                    ReportPropertyChanging("NOP_HoleDia");
                    _NOP_HoleDia = value;
                    ReportPropertyChanged("NOP_HoleDia");
                }
            }
        }
        private decimal? _NOP_HoleDia;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_Steps
        {
            get { return _NOP_Steps; }
            set
            {
                if (_NOP_Steps != value)
                {
                    ReportPropertyChanging("NOP_Steps");
                    _NOP_Steps = value;
                    ReportPropertyChanged("NOP_Steps");
                }
            }
        }
        private int? _NOP_Steps;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_StepsMaterial
        {
            get { return _NOP_StepsMaterial; }
            set
            {
                if (_NOP_StepsMaterial != value)
                {
                    ReportPropertyChanging("NOP_StepsMaterial");
                    _NOP_StepsMaterial = value;
                    ReportPropertyChanged("NOP_StepsMaterial");
                }
            }
        }
        private string _NOP_StepsMaterial;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_InvertLevel
        {
            get { return _NOP_InvertLevel; }
            set
            {
                if (_NOP_InvertLevel != value)
                {
                    ReportPropertyChanging("NOP_InvertLevel");
                    _NOP_InvertLevel = value;
                    ReportPropertyChanged("NOP_InvertLevel");
                }
            }
        }
        private decimal? _NOP_InvertLevel;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Material
        {
            get { return _NOP_Material; }
            set
            {
                if (_NOP_Material != value)
                {
                    ReportPropertyChanging("NOP_Material");
                    _NOP_Material = value;
                    ReportPropertyChanged("NOP_Material");
                }
            }
        }
        private string _NOP_Material;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Material2
        {
            get { return _NOP_Material2; }
            set
            {
                if (_NOP_Material2 != value)
                {
                    ReportPropertyChanging("NOP_Material2");
                    _NOP_Material2 = value;
                    ReportPropertyChanged("NOP_Material2");
                }
            }
        }
        private string _NOP_Material2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Lining
        {
            get { return _NOP_Lining; }
            set
            {
                if (_NOP_Lining != value)
                {
                    ReportPropertyChanging("NOP_Lining");
                    _NOP_Lining = value;
                    ReportPropertyChanged("NOP_Lining");
                }
            }
        }
        private string _NOP_Lining;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Lining2
        {
            get { return _NOP_Lining2; }
            set
            {
                if (_NOP_Lining2 != value)
                {
                    ReportPropertyChanging("NOP_Lining2");
                    _NOP_Lining2 = value;
                    ReportPropertyChanged("NOP_Lining2");
                }
            }
        }
        private string _NOP_Lining2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Protection
        {
            get { return _NOP_Protection; }
            set
            {
                if (_NOP_Protection != value)
                {
                    ReportPropertyChanging("NOP_Protection");
                    _NOP_Protection = value;
                    ReportPropertyChanged("NOP_Protection");
                }
            }
        }
        private string _NOP_Protection;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Sealing
        {
            get { return _NOP_Sealing; }
            set
            {
                if (_NOP_Sealing != value)
                {
                    ReportPropertyChanging("NOP_Sealing");
                    _NOP_Sealing = value;
                    ReportPropertyChanged("NOP_Sealing");
                }
            }
        }
        private string _NOP_Sealing;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_RingCount
        {
            get { return _NOP_RingCount; }
            set
            {
                if (_NOP_RingCount != value)
                {
                    ReportPropertyChanging("NOP_RingCount");
                    _NOP_RingCount = value;
                    ReportPropertyChanged("NOP_RingCount");
                }
            }
        }
        private int? _NOP_RingCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_FrameFit
        {
            get { return _NOP_FrameFit; }
            set
            {
                if (_NOP_FrameFit != value)
                {
                    ReportPropertyChanging("NOP_FrameFit");
                    _NOP_FrameFit = value;
                    ReportPropertyChanged("NOP_FrameFit");
                }
            }
        }
        private string _NOP_FrameFit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_Gully
        {
            get { return _NOP_Gully; }
            set
            {
                if (_NOP_Gully != value)
                {
                    ReportPropertyChanging("NOP_Gully");
                    _NOP_Gully = value;
                    ReportPropertyChanged("NOP_Gully");
                }
            }
        }
        private int? _NOP_Gully;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_Entry
        {
            get { return _NOP_Entry; }
            set
            {
                if (_NOP_Entry != value)
                {
                    ReportPropertyChanging("NOP_Entry");
                    _NOP_Entry = value;
                    ReportPropertyChanged("NOP_Entry");
                }
            }
        }
        private decimal? _NOP_Entry;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_Exit
        {
            get { return _NOP_Exit; }
            set
            {
                if (_NOP_Exit != value)
                {
                    ReportPropertyChanging("NOP_Exit");
                    _NOP_Exit = value;
                    ReportPropertyChanged("NOP_Exit");
                }
            }
        }
        private decimal? _NOP_Exit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_ChannelInstalled
        {
            get { return _NOP_ChannelInstalled; }
            set
            {
                if (_NOP_ChannelInstalled != value)
                {
                    ReportPropertyChanging("NOP_ChannelInstalled");
                    _NOP_ChannelInstalled = value;
                    ReportPropertyChanged("NOP_ChannelInstalled");
                }
            }
        }
        private string _NOP_ChannelInstalled;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_BenchPresent
        {
            get { return _NOP_BenchPresent; }
            set
            {
                if (_NOP_BenchPresent != value)
                {
                    ReportPropertyChanging("NOP_BenchPresent");
                    _NOP_BenchPresent = value;
                    ReportPropertyChanged("NOP_BenchPresent");
                }
            }
        }
        private string _NOP_BenchPresent;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Joint
        {
            get { return _NOP_Joint; }
            set
            {
                if (_NOP_Joint != value)
                {
                    ReportPropertyChanging("NOP_Joint");
                    _NOP_Joint = value;
                    ReportPropertyChanged("NOP_Joint");
                }
            }
        }
        private string _NOP_Joint;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Profile
        {
            get { return _NOP_Profile; }
            set
            {
                if (_NOP_Profile != value)
                {
                    ReportPropertyChanging("NOP_Profile");
                    _NOP_Profile = value;
                    ReportPropertyChanged("NOP_Profile");
                }
            }
        }
        private string _NOP_Profile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_CenterCoverSize
        {
            get { return _NOP_CenterCoverSize; }
            set
            {
                if (_NOP_CenterCoverSize != value)
                {
                    ReportPropertyChanging("NOP_CenterCoverSize");
                    _NOP_CenterCoverSize = value;
                    ReportPropertyChanged("NOP_CenterCoverSize");
                }
            }
        }
        private decimal? _NOP_CenterCoverSize;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_HoleWidth
        {
            get { return _NOP_HoleWidth; }
            set
            {
                if (_NOP_HoleWidth != value)
                {
                    ReportPropertyChanging("NOP_HoleWidth");
                    _NOP_HoleWidth = value;
                    ReportPropertyChanged("NOP_HoleWidth");
                }
            }
        }
        private decimal? _NOP_HoleWidth;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_SerialNo
        {
            get { return _NOP_SerialNo; }
            set
            {
                if (_NOP_SerialNo != value)
                {
                    ReportPropertyChanging("NOP_SerialNo");
                    _NOP_SerialNo = value;
                    ReportPropertyChanged("NOP_SerialNo");
                }
            }
        }
        private string _NOP_SerialNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Certificate
        {
            get { return _NOP_Certificate; }
            set
            {
                if (_NOP_Certificate != value)
                {
                    ReportPropertyChanging("NOP_Certificate");
                    _NOP_Certificate = value;
                    ReportPropertyChanged("NOP_Certificate");
                }
            }
        }
        private string _NOP_Certificate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOP_Manufacturer_REF
        {
            get { return _NOP_Manufacturer_REF; }
            set
            {
                if (_NOP_Manufacturer_REF != value)
                {
                    ReportPropertyChanging("NOP_Manufacturer_REF");
                    _NOP_Manufacturer_REF = value;
                    ReportPropertyChanged("NOP_Manufacturer_REF");
                }
            }
        }
        private Guid? _NOP_Manufacturer_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Brand
        {
            get { return _NOP_Brand; }
            set
            {
                if (_NOP_Brand != value)
                {
                    ReportPropertyChanging("NOP_Brand");
                    _NOP_Brand = value;
                    ReportPropertyChanged("NOP_Brand");
                }
            }
        }
        private string _NOP_Brand;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Mounting
        {
            get { return _NOP_Mounting; }
            set
            {
                if (_NOP_Mounting != value)
                {
                    ReportPropertyChanging("NOP_Mounting");
                    _NOP_Mounting = value;
                    ReportPropertyChanged("NOP_Mounting");
                }
            }
        }
        private string _NOP_Mounting;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Document
        {
            get { return _NOP_Document; }
            set
            {
                if (_NOP_Document != value)
                {
                    ReportPropertyChanging("NOP_Document");
                    _NOP_Document = value;
                    ReportPropertyChanged("NOP_Document");
                }
            }
        }
        private string _NOP_Document;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_Load
        {
            get { return _NOP_Load; }
            set
            {
                if (_NOP_Load != value)
                {
                    ReportPropertyChanging("NOP_Load");
                    _NOP_Load = value;
                    ReportPropertyChanged("NOP_Load");
                }
            }
        }
        private decimal? _NOP_Load;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Wall
        {
            get { return _NOP_Wall; }
            set
            {
                if (_NOP_Wall != value)
                {
                    ReportPropertyChanging("NOP_Wall");
                    _NOP_Wall = value;
                    ReportPropertyChanged("NOP_Wall");
                }
            }
        }
        private string _NOP_Wall;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Fender
        {
            get { return _NOP_Fender; }
            set
            {
                if (_NOP_Fender != value)
                {
                    ReportPropertyChanging("NOP_Fender");
                    _NOP_Fender = value;
                    ReportPropertyChanged("NOP_Fender");
                }
            }
        }
        private string _NOP_Fender;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Ventilation
        {
            get { return _NOP_Ventilation; }
            set
            {
                if (_NOP_Ventilation != value)
                {
                    ReportPropertyChanging("NOP_Ventilation");
                    _NOP_Ventilation = value;
                    ReportPropertyChanged("NOP_Ventilation");
                }
            }
        }
        private string _NOP_Ventilation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_Measuring
        {
            get { return _NOP_Measuring; }
            set
            {
                if (_NOP_Measuring != value)
                {
                    ReportPropertyChanging("NOP_Measuring");
                    _NOP_Measuring = value;
                    ReportPropertyChanged("NOP_Measuring");
                }
            }
        }
        private int? _NOP_Measuring;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOP_Point_REF
        {
            get { return _NOP_Point_REF; }
            set
            {
                if (_NOP_Point_REF != value)
                {
                    ReportPropertyChanging("NOP_Point_REF");
                    _NOP_Point_REF = value;
                    ReportPropertyChanged("NOP_Point_REF");
                }
            }
        }
        private Guid? _NOP_Point_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Shape_WKT
        {
            get { return _NOP_Shape_WKT; }
            set
            {
                if (_NOP_Shape_WKT != value)
                {
                    ReportPropertyChanging("NOP_Shape_WKT");
                    _NOP_Shape_WKT = value;
                    ReportPropertyChanged("NOP_Shape_WKT");
                }
            }
        }
        private string _NOP_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Geo_ProcessDescription
        {
            get { return _NOP_Geo_ProcessDescription; }
            set
            {
                if (_NOP_Geo_ProcessDescription != value)
                {
                    ReportPropertyChanging("NOP_Geo_ProcessDescription");
                    _NOP_Geo_ProcessDescription = value;
                    ReportPropertyChanged("NOP_Geo_ProcessDescription");
                }
            }
        }
        private string _NOP_Geo_ProcessDescription;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Geo_ObjectType
        {
            get { return _NOP_Geo_ObjectType; }
            set
            {
                if (_NOP_Geo_ObjectType != value)
                {
                    ReportPropertyChanging("NOP_Geo_ObjectType");
                    _NOP_Geo_ObjectType = value;
                    ReportPropertyChanged("NOP_Geo_ObjectType");
                }
            }
        }
        private string _NOP_Geo_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Geo_PositionAccuracy
        {
            get { return _NOP_Geo_PositionAccuracy; }
            set
            {
                if (_NOP_Geo_PositionAccuracy != value)
                {
                    ReportPropertyChanging("NOP_Geo_PositionAccuracy");
                    _NOP_Geo_PositionAccuracy = value;
                    ReportPropertyChanged("NOP_Geo_PositionAccuracy");
                }
            }
        }
        private string _NOP_Geo_PositionAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Geo_HeightAccuracy
        {
            get { return _NOP_Geo_HeightAccuracy; }
            set
            {
                if (_NOP_Geo_HeightAccuracy != value)
                {
                    ReportPropertyChanging("NOP_Geo_HeightAccuracy");
                    _NOP_Geo_HeightAccuracy = value;
                    ReportPropertyChanged("NOP_Geo_HeightAccuracy");
                }
            }
        }
        private string _NOP_Geo_HeightAccuracy;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOP_ConstructionDate
        {
            get { return _NOP_ConstructionDate; }
            set
            {
                if (_NOP_ConstructionDate != value)
                {
                    ReportPropertyChanging("NOP_ConstructionDate");
                    _NOP_ConstructionDate = value;
                    ReportPropertyChanged("NOP_ConstructionDate");
                }
            }
        }
        private DateTime? _NOP_ConstructionDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_ConstructionDateText
        {
            get { return _NOP_ConstructionDateText; }
            set
            {
                if (_NOP_ConstructionDateText != value)
                {
                    ReportPropertyChanging("NOP_ConstructionDateText");
                    _NOP_ConstructionDateText = value;
                    ReportPropertyChanged("NOP_ConstructionDateText");
                }
            }
        }
        private string _NOP_ConstructionDateText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOP_RenewDate
        {
            get { return _NOP_RenewDate; }
            set
            {
                if (_NOP_RenewDate != value)
                {
                    ReportPropertyChanging("NOP_RenewDate");
                    _NOP_RenewDate = value;
                    ReportPropertyChanged("NOP_RenewDate");
                }
            }
        }
        private DateTime? _NOP_RenewDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOP_StartupDate
        {
            get { return _NOP_StartupDate; }
            set
            {
                if (_NOP_StartupDate != value)
                {
                    ReportPropertyChanging("NOP_StartupDate");
                    _NOP_StartupDate = value;
                    ReportPropertyChanged("NOP_StartupDate");
                }
            }
        }
        private DateTime? _NOP_StartupDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_DataState
        {
            get { return _NOP_DataState; }
            set
            {
                if (_NOP_DataState != value)
                {
                    ReportPropertyChanging("NOP_DataState");
                    _NOP_DataState = value;
                    ReportPropertyChanged("NOP_DataState");
                }
            }
        }
        private string _NOP_DataState;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Exposures
        {
            get { return _NOP_Exposures; }
            set
            {
                if (_NOP_Exposures != value)
                {
                    ReportPropertyChanging("NOP_Exposures");
                    _NOP_Exposures = value;
                    ReportPropertyChanged("NOP_Exposures");
                }
            }
        }
        private string _NOP_Exposures;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? NOP_Condition
        {
            get { return _NOP_Condition; }
            set
            {
                if (_NOP_Condition != value)
                {
                    ReportPropertyChanging("NOP_Condition");
                    _NOP_Condition = value;
                    ReportPropertyChanged("NOP_Condition");
                }
            }
        }
        private long? _NOP_Condition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Memo
        {
            get { return _NOP_Memo; }
            set
            {
                if (_NOP_Memo != value)
                {
                    ReportPropertyChanging("NOP_Memo");
                    _NOP_Memo = value;
                    ReportPropertyChanged("NOP_Memo");
                }
            }
        }
        private string _NOP_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_ClockPosition
        {
            get { return _NOP_ClockPosition; }
            set
            {
                if (_NOP_ClockPosition != value)
                {
                    ReportPropertyChanging("NOP_ClockPosition");
                    _NOP_ClockPosition = value;
                    ReportPropertyChanged("NOP_ClockPosition");
                }
            }
        }
        private int? _NOP_ClockPosition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_RequiresAttention
        {
            get { return _NOP_RequiresAttention; }
            set
            {
                if (_NOP_RequiresAttention != value)
                {
                    ReportPropertyChanging("NOP_RequiresAttention");
                    _NOP_RequiresAttention = value;
                    ReportPropertyChanged("NOP_RequiresAttention");
                }
            }
        }
        private string _NOP_RequiresAttention;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_SegmentHeight
        {
            get { return _NOP_SegmentHeight; }
            set
            {
                if (_NOP_SegmentHeight != value)
                {
                    ReportPropertyChanging("NOP_SegmentHeight");
                    _NOP_SegmentHeight = value;
                    ReportPropertyChanged("NOP_SegmentHeight");
                }
            }
        }
        private decimal? _NOP_SegmentHeight;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Concentricity
        {
            get { return _NOP_Concentricity; }
            set
            {
                if (_NOP_Concentricity != value)
                {
                    ReportPropertyChanging("NOP_Concentricity");
                    _NOP_Concentricity = value;
                    ReportPropertyChanged("NOP_Concentricity");
                }
            }
        }
        private string _NOP_Concentricity;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_HoleShape
        {
            get { return _NOP_HoleShape; }
            set
            {
                if (_NOP_HoleShape != value)
                {
                    ReportPropertyChanging("NOP_HoleShape");
                    _NOP_HoleShape = value;
                    ReportPropertyChanged("NOP_HoleShape");
                }
            }
        }
        private string _NOP_HoleShape;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_BenchType
        {
            get { return _NOP_BenchType; }
            set
            {
                if (_NOP_BenchType != value)
                {
                    ReportPropertyChanging("NOP_BenchType");
                    _NOP_BenchType = value;
                    ReportPropertyChanged("NOP_BenchType");
                }
            }
        }
        private string _NOP_BenchType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_CoverHinge
        {
            get { return _NOP_CoverHinge; }
            set
            {
                if (_NOP_CoverHinge != value)
                {
                    ReportPropertyChanging("NOP_CoverHinge");
                    _NOP_CoverHinge = value;
                    ReportPropertyChanged("NOP_CoverHinge");
                }
            }
        }
        private string _NOP_CoverHinge;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_CoverLock
        {
            get { return _NOP_CoverLock; }
            set
            {
                if (_NOP_CoverLock != value)
                {
                    ReportPropertyChanging("NOP_CoverLock");
                    _NOP_CoverLock = value;
                    ReportPropertyChanged("NOP_CoverLock");
                }
            }
        }
        private string _NOP_CoverLock;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_CoverGrating
        {
            get { return _NOP_CoverGrating; }
            set
            {
                if (_NOP_CoverGrating != value)
                {
                    ReportPropertyChanging("NOP_CoverGrating");
                    _NOP_CoverGrating = value;
                    ReportPropertyChanged("NOP_CoverGrating");
                }
            }
        }
        private string _NOP_CoverGrating;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_CoverBars
        {
            get { return _NOP_CoverBars; }
            set
            {
                if (_NOP_CoverBars != value)
                {
                    ReportPropertyChanging("NOP_CoverBars");
                    _NOP_CoverBars = value;
                    ReportPropertyChanged("NOP_CoverBars");
                }
            }
        }
        private string _NOP_CoverBars;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Model
        {
            get { return _NOP_Model; }
            set
            {
                if (_NOP_Model != value)
                {
                    ReportPropertyChanging("NOP_Model");
                    _NOP_Model = value;
                    ReportPropertyChanged("NOP_Model");
                }
            }
        }
        private string _NOP_Model;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_ConstructionStyle
        {
            get { return _NOP_ConstructionStyle; }
            set
            {
                if (_NOP_ConstructionStyle != value)
                {
                    ReportPropertyChanging("NOP_ConstructionStyle");
                    _NOP_ConstructionStyle = value;
                    ReportPropertyChanged("NOP_ConstructionStyle");
                }
            }
        }
        private string _NOP_ConstructionStyle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_StepsExist
        {
            get { return _NOP_StepsExist; }
            set
            {
                if (_NOP_StepsExist != value)
                {
                    ReportPropertyChanging("NOP_StepsExist");
                    _NOP_StepsExist = value;
                    ReportPropertyChanged("NOP_StepsExist");
                }
            }
        }
        private string _NOP_StepsExist;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_LaddersExist
        {
            get { return _NOP_LaddersExist; }
            set
            {
                if (_NOP_LaddersExist != value)
                {
                    ReportPropertyChanging("NOP_LaddersExist");
                    _NOP_LaddersExist = value;
                    ReportPropertyChanged("NOP_LaddersExist");
                }
            }
        }
        private string _NOP_LaddersExist;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_Ladders
        {
            get { return _NOP_Ladders; }
            set
            {
                if (_NOP_Ladders != value)
                {
                    ReportPropertyChanging("NOP_Ladders");
                    _NOP_Ladders = value;
                    ReportPropertyChanged("NOP_Ladders");
                }
            }
        }
        private int? _NOP_Ladders;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOP_Foreign_REF
        {
            get { return _NOP_Foreign_REF; }
            set
            {
                if (_NOP_Foreign_REF != value)
                {
                    ReportPropertyChanging("NOP_Foreign_REF");
                    _NOP_Foreign_REF = value;
                    ReportPropertyChanged("NOP_Foreign_REF");
                }
            }
        }
        private string _NOP_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOP_SortOrder
        {
            get { return _NOP_SortOrder; }
            set
            {
                if (_NOP_SortOrder != value)
                {
                    ReportPropertyChanging("NOP_SortOrder");
                    _NOP_SortOrder = value;
                    ReportPropertyChanged("NOP_SortOrder");
                }
            }
        }
        private int? _NOP_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOP_SysData
        {
            get { return _NOP_SysData; }
            set
            {
                if (_NOP_SysData != value)
                {
                    ReportPropertyChanging("NOP_SysData");
                    _NOP_SysData = value;
                    ReportPropertyChanged("NOP_SysData");
                }
            }
        }
        private decimal? _NOP_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOP_Deleted
        {
            get { return _NOP_Deleted; }
            set
            {
                if (_NOP_Deleted != value)
                {
                    ReportPropertyChanging("NOP_Deleted");
                    _NOP_Deleted = value;
                    ReportPropertyChanged("NOP_Deleted");
                }
            }
        }
        private DateTime? _NOP_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOP_TimeStamp
        {
            get { return _NOP_TimeStamp; }
            set
            {
                if (_NOP_TimeStamp != value)
                {
                    ReportPropertyChanging("NOP_TimeStamp");
                    _NOP_TimeStamp = value;
                    ReportPropertyChanged("NOP_TimeStamp");
                }
            }
        }
        private DateTime? _NOP_TimeStamp;

        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_NODPART_NODE", "NODE")]
        public NODE NODE
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODPART_NODE", "NODE").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODPART_NODE", "NODE").Value = value; }
        }

        public EntityReference<NODE> NODEReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODPART_NODE", "NODE"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODE>("WCUSERModel.FK_NODPART_NODE", "NODE", value);
                }
            }
        }
    }
}
