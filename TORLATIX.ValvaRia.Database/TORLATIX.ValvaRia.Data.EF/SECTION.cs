// Generated from the SECTION table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SECTION row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "SECTION")]
    [Serializable]
    public partial class SECTION : EntityObject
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
        public Guid? OBJ_Section_REF
        {
            get { return _OBJ_Section_REF; }
            set
            {
                if (_OBJ_Section_REF != value)
                {
                    ReportPropertyChanging("OBJ_Section_REF");
                    _OBJ_Section_REF = value;
                    ReportPropertyChanged("OBJ_Section_REF");
                }
            }
        }
        private Guid? _OBJ_Section_REF;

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
        public string OBJ_PLRSuffix
        {
            get { return _OBJ_PLRSuffix; }
            set
            {
                if (_OBJ_PLRSuffix != value)
                {
                    ReportPropertyChanging("OBJ_PLRSuffix");
                    _OBJ_PLRSuffix = value;
                    ReportPropertyChanged("OBJ_PLRSuffix");
                }
            }
        }
        private string _OBJ_PLRSuffix;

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
        public decimal? OBJ_Length
        {
            get { return _OBJ_Length; }
            set
            {
                if (_OBJ_Length != value)
                {
                    ReportPropertyChanging("OBJ_Length");
                    _OBJ_Length = value;
                    ReportPropertyChanged("OBJ_Length");
                }
            }
        }
        private decimal? _OBJ_Length;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_CMPLength
        {
            get { return _OBJ_CMPLength; }
            set
            {
                if (_OBJ_CMPLength != value)
                {
                    ReportPropertyChanging("OBJ_CMPLength");
                    _OBJ_CMPLength = value;
                    ReportPropertyChanged("OBJ_CMPLength");
                }
            }
        }
        private decimal? _OBJ_CMPLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_RealLength
        {
            get { return _OBJ_RealLength; }
            set
            {
                if (_OBJ_RealLength != value)
                {
                    ReportPropertyChanging("OBJ_RealLength");
                    _OBJ_RealLength = value;
                    ReportPropertyChanged("OBJ_RealLength");
                }
            }
        }
        private decimal? _OBJ_RealLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_LengthRef
        {
            get { return _OBJ_LengthRef; }
            set
            {
                if (_OBJ_LengthRef != value)
                {
                    ReportPropertyChanging("OBJ_LengthRef");
                    _OBJ_LengthRef = value;
                    ReportPropertyChanged("OBJ_LengthRef");
                }
            }
        }
        private string _OBJ_LengthRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_PropertyLine
        {
            get { return _OBJ_PropertyLine; }
            set
            {
                if (_OBJ_PropertyLine != value)
                {
                    ReportPropertyChanging("OBJ_PropertyLine");
                    _OBJ_PropertyLine = value;
                    ReportPropertyChanged("OBJ_PropertyLine");
                }
            }
        }
        private decimal? _OBJ_PropertyLine;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CleanOut
        {
            get { return _OBJ_CleanOut; }
            set
            {
                if (_OBJ_CleanOut != value)
                {
                    ReportPropertyChanging("OBJ_CleanOut");
                    _OBJ_CleanOut = value;
                    ReportPropertyChanged("OBJ_CleanOut");
                }
            }
        }
        private string _OBJ_CleanOut;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_CleanOutRimInvert
        {
            get { return _OBJ_CleanOutRimInvert; }
            set
            {
                if (_OBJ_CleanOutRimInvert != value)
                {
                    ReportPropertyChanging("OBJ_CleanOutRimInvert");
                    _OBJ_CleanOutRimInvert = value;
                    ReportPropertyChanged("OBJ_CleanOutRimInvert");
                }
            }
        }
        private decimal? _OBJ_CleanOutRimInvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_TapLocation
        {
            get { return _OBJ_TapLocation; }
            set
            {
                if (_OBJ_TapLocation != value)
                {
                    ReportPropertyChanging("OBJ_TapLocation");
                    _OBJ_TapLocation = value;
                    ReportPropertyChanged("OBJ_TapLocation");
                }
            }
        }
        private decimal? _OBJ_TapLocation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_LibraryID
        {
            get { return _OBJ_LibraryID; }
            set
            {
                if (_OBJ_LibraryID != value)
                {
                    ReportPropertyChanging("OBJ_LibraryID");
                    _OBJ_LibraryID = value;
                    ReportPropertyChanged("OBJ_LibraryID");
                }
            }
        }
        private int? _OBJ_LibraryID;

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
        public string OBJ_DrainageArea
        {
            get { return _OBJ_DrainageArea; }
            set
            {
                if (_OBJ_DrainageArea != value)
                {
                    ReportPropertyChanging("OBJ_DrainageArea");
                    _OBJ_DrainageArea = value;
                    ReportPropertyChanged("OBJ_DrainageArea");
                }
            }
        }
        private string _OBJ_DrainageArea;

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
        public decimal? OBJ_ForeignWater
        {
            get { return _OBJ_ForeignWater; }
            set
            {
                if (_OBJ_ForeignWater != value)
                {
                    ReportPropertyChanging("OBJ_ForeignWater");
                    _OBJ_ForeignWater = value;
                    ReportPropertyChanged("OBJ_ForeignWater");
                }
            }
        }
        private decimal? _OBJ_ForeignWater;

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
        public string OBJ_SectionType
        {
            get { return _OBJ_SectionType; }
            set
            {
                if (_OBJ_SectionType != value)
                {
                    ReportPropertyChanging("OBJ_SectionType");
                    _OBJ_SectionType = value;
                    ReportPropertyChanged("OBJ_SectionType");
                }
            }
        }
        private string _OBJ_SectionType;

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
        public int? OBJ_FlowDir
        {
            get { return _OBJ_FlowDir; }
            set
            {
                if (_OBJ_FlowDir != value)
                {
                    ReportPropertyChanging("OBJ_FlowDir");
                    _OBJ_FlowDir = value;
                    ReportPropertyChanged("OBJ_FlowDir");
                }
            }
        }
        private int? _OBJ_FlowDir;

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
        public Guid? OBJ_FromNode_REF
        {
            get { return _OBJ_FromNode_REF; }
            set
            {
                if (_OBJ_FromNode_REF != value)
                {
                    ReportPropertyChanging("OBJ_FromNode_REF");
                    _OBJ_FromNode_REF = value;
                    ReportPropertyChanged("OBJ_FromNode_REF");
                }
            }
        }
        private Guid? _OBJ_FromNode_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_FromNodeDepth
        {
            get { return _OBJ_FromNodeDepth; }
            set
            {
                if (_OBJ_FromNodeDepth != value)
                {
                    ReportPropertyChanging("OBJ_FromNodeDepth");
                    _OBJ_FromNodeDepth = value;
                    ReportPropertyChanged("OBJ_FromNodeDepth");
                }
            }
        }
        private decimal? _OBJ_FromNodeDepth;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_FromNodeInvert
        {
            get { return _OBJ_FromNodeInvert; }
            set
            {
                if (_OBJ_FromNodeInvert != value)
                {
                    ReportPropertyChanging("OBJ_FromNodeInvert");
                    _OBJ_FromNodeInvert = value;
                    ReportPropertyChanged("OBJ_FromNodeInvert");
                }
            }
        }
        private decimal? _OBJ_FromNodeInvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_ToNode_REF
        {
            get { return _OBJ_ToNode_REF; }
            set
            {
                if (_OBJ_ToNode_REF != value)
                {
                    ReportPropertyChanging("OBJ_ToNode_REF");
                    _OBJ_ToNode_REF = value;
                    ReportPropertyChanged("OBJ_ToNode_REF");
                }
            }
        }
        private Guid? _OBJ_ToNode_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_ToNodeDepth
        {
            get { return _OBJ_ToNodeDepth; }
            set
            {
                if (_OBJ_ToNodeDepth != value)
                {
                    ReportPropertyChanging("OBJ_ToNodeDepth");
                    _OBJ_ToNodeDepth = value;
                    ReportPropertyChanged("OBJ_ToNodeDepth");
                }
            }
        }
        private decimal? _OBJ_ToNodeDepth;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_ToNodeInvert
        {
            get { return _OBJ_ToNodeInvert; }
            set
            {
                if (_OBJ_ToNodeInvert != value)
                {
                    ReportPropertyChanging("OBJ_ToNodeInvert");
                    _OBJ_ToNodeInvert = value;
                    ReportPropertyChanged("OBJ_ToNodeInvert");
                }
            }
        }
        private decimal? _OBJ_ToNodeInvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_GroundDistance
        {
            get { return _OBJ_GroundDistance; }
            set
            {
                if (_OBJ_GroundDistance != value)
                {
                    ReportPropertyChanging("OBJ_GroundDistance");
                    _OBJ_GroundDistance = value;
                    ReportPropertyChanged("OBJ_GroundDistance");
                }
            }
        }
        private decimal? _OBJ_GroundDistance;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_FromLocation_REF
        {
            get { return _OBJ_FromLocation_REF; }
            set
            {
                if (_OBJ_FromLocation_REF != value)
                {
                    ReportPropertyChanging("OBJ_FromLocation_REF");
                    _OBJ_FromLocation_REF = value;
                    ReportPropertyChanged("OBJ_FromLocation_REF");
                }
            }
        }
        private Guid? _OBJ_FromLocation_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_ToLocation_REF
        {
            get { return _OBJ_ToLocation_REF; }
            set
            {
                if (_OBJ_ToLocation_REF != value)
                {
                    ReportPropertyChanging("OBJ_ToLocation_REF");
                    _OBJ_ToLocation_REF = value;
                    ReportPropertyChanged("OBJ_ToLocation_REF");
                }
            }
        }
        private Guid? _OBJ_ToLocation_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_FromPoint_REF
        {
            get { return _OBJ_FromPoint_REF; }
            set
            {
                if (_OBJ_FromPoint_REF != value)
                {
                    ReportPropertyChanging("OBJ_FromPoint_REF");
                    _OBJ_FromPoint_REF = value;
                    ReportPropertyChanged("OBJ_FromPoint_REF");
                }
            }
        }
        private Guid? _OBJ_FromPoint_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_MidPoint_REF
        {
            get { return _OBJ_MidPoint_REF; }
            set
            {
                if (_OBJ_MidPoint_REF != value)
                {
                    ReportPropertyChanging("OBJ_MidPoint_REF");
                    _OBJ_MidPoint_REF = value;
                    ReportPropertyChanged("OBJ_MidPoint_REF");
                }
            }
        }
        private Guid? _OBJ_MidPoint_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBJ_ToPoint_REF
        {
            get { return _OBJ_ToPoint_REF; }
            set
            {
                if (_OBJ_ToPoint_REF != value)
                {
                    ReportPropertyChanging("OBJ_ToPoint_REF");
                    _OBJ_ToPoint_REF = value;
                    ReportPropertyChanged("OBJ_ToPoint_REF");
                }
            }
        }
        private Guid? _OBJ_ToPoint_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FromMap
        {
            get { return _OBJ_FromMap; }
            set
            {
                if (_OBJ_FromMap != value)
                {
                    ReportPropertyChanging("OBJ_FromMap");
                    _OBJ_FromMap = value;
                    ReportPropertyChanged("OBJ_FromMap");
                }
            }
        }
        private string _OBJ_FromMap;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ToMap
        {
            get { return _OBJ_ToMap; }
            set
            {
                if (_OBJ_ToMap != value)
                {
                    ReportPropertyChanging("OBJ_ToMap");
                    _OBJ_ToMap = value;
                    ReportPropertyChanged("OBJ_ToMap");
                }
            }
        }
        private string _OBJ_ToMap;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_MidDepth
        {
            get { return _OBJ_MidDepth; }
            set
            {
                if (_OBJ_MidDepth != value)
                {
                    ReportPropertyChanging("OBJ_MidDepth");
                    _OBJ_MidDepth = value;
                    ReportPropertyChanged("OBJ_MidDepth");
                }
            }
        }
        private decimal? _OBJ_MidDepth;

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
        public decimal? OBJ_AreaFixed
        {
            get { return _OBJ_AreaFixed; }
            set
            {
                if (_OBJ_AreaFixed != value)
                {
                    ReportPropertyChanging("OBJ_AreaFixed");
                    _OBJ_AreaFixed = value;
                    ReportPropertyChanged("OBJ_AreaFixed");
                }
            }
        }
        private decimal? _OBJ_AreaFixed;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_AreaRoof
        {
            get { return _OBJ_AreaRoof; }
            set
            {
                if (_OBJ_AreaRoof != value)
                {
                    ReportPropertyChanging("OBJ_AreaRoof");
                    _OBJ_AreaRoof = value;
                    ReportPropertyChanged("OBJ_AreaRoof");
                }
            }
        }
        private decimal? _OBJ_AreaRoof;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_AreaTotal
        {
            get { return _OBJ_AreaTotal; }
            set
            {
                if (_OBJ_AreaTotal != value)
                {
                    ReportPropertyChanging("OBJ_AreaTotal");
                    _OBJ_AreaTotal = value;
                    ReportPropertyChanged("OBJ_AreaTotal");
                }
            }
        }
        private decimal? _OBJ_AreaTotal;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_PipeType
        {
            get { return _OBJ_PipeType; }
            set
            {
                if (_OBJ_PipeType != value)
                {
                    ReportPropertyChanging("OBJ_PipeType");
                    _OBJ_PipeType = value;
                    ReportPropertyChanged("OBJ_PipeType");
                }
            }
        }
        private string _OBJ_PipeType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_PipeLength
        {
            get { return _OBJ_PipeLength; }
            set
            {
                if (_OBJ_PipeLength != value)
                {
                    ReportPropertyChanging("OBJ_PipeLength");
                    _OBJ_PipeLength = value;
                    ReportPropertyChanged("OBJ_PipeLength");
                }
            }
        }
        private decimal? _OBJ_PipeLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_PipeHeightOrDia
        {
            get { return _OBJ_PipeHeightOrDia; }
            set
            {
                if (_OBJ_PipeHeightOrDia != value)
                {
                    ReportPropertyChanging("OBJ_PipeHeightOrDia");
                    _OBJ_PipeHeightOrDia = value;
                    ReportPropertyChanged("OBJ_PipeHeightOrDia");
                }
            }
        }
        private decimal? _OBJ_PipeHeightOrDia;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_PipeJointLength
        {
            get { return _OBJ_PipeJointLength; }
            set
            {
                if (_OBJ_PipeJointLength != value)
                {
                    ReportPropertyChanging("OBJ_PipeJointLength");
                    _OBJ_PipeJointLength = value;
                    ReportPropertyChanged("OBJ_PipeJointLength");
                }
            }
        }
        private string _OBJ_PipeJointLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_PipeThickness
        {
            get { return _OBJ_PipeThickness; }
            set
            {
                if (_OBJ_PipeThickness != value)
                {
                    ReportPropertyChanging("OBJ_PipeThickness");
                    _OBJ_PipeThickness = value;
                    ReportPropertyChanged("OBJ_PipeThickness");
                }
            }
        }
        private decimal? _OBJ_PipeThickness;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_PipeCount
        {
            get { return _OBJ_PipeCount; }
            set
            {
                if (_OBJ_PipeCount != value)
                {
                    ReportPropertyChanging("OBJ_PipeCount");
                    _OBJ_PipeCount = value;
                    ReportPropertyChanged("OBJ_PipeCount");
                }
            }
        }
        private int? _OBJ_PipeCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_SpecialPipe
        {
            get { return _OBJ_SpecialPipe; }
            set
            {
                if (_OBJ_SpecialPipe != value)
                {
                    ReportPropertyChanging("OBJ_SpecialPipe");
                    _OBJ_SpecialPipe = value;
                    ReportPropertyChanged("OBJ_SpecialPipe");
                }
            }
        }
        private bool? _OBJ_SpecialPipe;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBJ_Steep
        {
            get { return _OBJ_Steep; }
            set
            {
                if (_OBJ_Steep != value)
                {
                    ReportPropertyChanging("OBJ_Steep");
                    _OBJ_Steep = value;
                    ReportPropertyChanged("OBJ_Steep");
                }
            }
        }
        private bool? _OBJ_Steep;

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
        public string OBJ_Fixing
        {
            get { return _OBJ_Fixing; }
            set
            {
                if (_OBJ_Fixing != value)
                {
                    ReportPropertyChanging("OBJ_Fixing");
                    _OBJ_Fixing = value;
                    ReportPropertyChanged("OBJ_Fixing");
                }
            }
        }
        private string _OBJ_Fixing;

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
        public string OBJ_ConnectionName
        {
            get { return _OBJ_ConnectionName; }
            set
            {
                if (_OBJ_ConnectionName != value)
                {
                    ReportPropertyChanging("OBJ_ConnectionName");
                    _OBJ_ConnectionName = value;
                    ReportPropertyChanged("OBJ_ConnectionName");
                }
            }
        }
        private string _OBJ_ConnectionName;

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
        public decimal? OBJ_WaterFlow
        {
            get { return _OBJ_WaterFlow; }
            set
            {
                if (_OBJ_WaterFlow != value)
                {
                    ReportPropertyChanging("OBJ_WaterFlow");
                    _OBJ_WaterFlow = value;
                    ReportPropertyChanged("OBJ_WaterFlow");
                }
            }
        }
        private decimal? _OBJ_WaterFlow;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_WaterConsumption
        {
            get { return _OBJ_WaterConsumption; }
            set
            {
                if (_OBJ_WaterConsumption != value)
                {
                    ReportPropertyChanging("OBJ_WaterConsumption");
                    _OBJ_WaterConsumption = value;
                    ReportPropertyChanged("OBJ_WaterConsumption");
                }
            }
        }
        private decimal? _OBJ_WaterConsumption;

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
        public bool? OBJ_LiningSelfSupporting
        {
            get { return _OBJ_LiningSelfSupporting; }
            set
            {
                if (_OBJ_LiningSelfSupporting != value)
                {
                    ReportPropertyChanging("OBJ_LiningSelfSupporting");
                    _OBJ_LiningSelfSupporting = value;
                    ReportPropertyChanged("OBJ_LiningSelfSupporting");
                }
            }
        }
        private bool? _OBJ_LiningSelfSupporting;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Storage
        {
            get { return _OBJ_Storage; }
            set
            {
                if (_OBJ_Storage != value)
                {
                    ReportPropertyChanging("OBJ_Storage");
                    _OBJ_Storage = value;
                    ReportPropertyChanged("OBJ_Storage");
                }
            }
        }
        private string _OBJ_Storage;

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
        public decimal? OBJ_RatedPressure
        {
            get { return _OBJ_RatedPressure; }
            set
            {
                if (_OBJ_RatedPressure != value)
                {
                    ReportPropertyChanging("OBJ_RatedPressure");
                    _OBJ_RatedPressure = value;
                    ReportPropertyChanged("OBJ_RatedPressure");
                }
            }
        }
        private decimal? _OBJ_RatedPressure;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_PressTestProcess
        {
            get { return _OBJ_PressTestProcess; }
            set
            {
                if (_OBJ_PressTestProcess != value)
                {
                    ReportPropertyChanging("OBJ_PressTestProcess");
                    _OBJ_PressTestProcess = value;
                    ReportPropertyChanged("OBJ_PressTestProcess");
                }
            }
        }
        private string _OBJ_PressTestProcess;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Declination
        {
            get { return _OBJ_Declination; }
            set
            {
                if (_OBJ_Declination != value)
                {
                    ReportPropertyChanging("OBJ_Declination");
                    _OBJ_Declination = value;
                    ReportPropertyChanged("OBJ_Declination");
                }
            }
        }
        private decimal? _OBJ_Declination;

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
        public decimal? OBJ_Coverage
        {
            get { return _OBJ_Coverage; }
            set
            {
                if (_OBJ_Coverage != value)
                {
                    ReportPropertyChanging("OBJ_Coverage");
                    _OBJ_Coverage = value;
                    ReportPropertyChanged("OBJ_Coverage");
                }
            }
        }
        private decimal? _OBJ_Coverage;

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
        public string OBJ_ChannelGully
        {
            get { return _OBJ_ChannelGully; }
            set
            {
                if (_OBJ_ChannelGully != value)
                {
                    ReportPropertyChanging("OBJ_ChannelGully");
                    _OBJ_ChannelGully = value;
                    ReportPropertyChanged("OBJ_ChannelGully");
                }
            }
        }
        private string _OBJ_ChannelGully;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ChannelType
        {
            get { return _OBJ_ChannelType; }
            set
            {
                if (_OBJ_ChannelType != value)
                {
                    ReportPropertyChanging("OBJ_ChannelType");
                    _OBJ_ChannelType = value;
                    ReportPropertyChanged("OBJ_ChannelType");
                }
            }
        }
        private string _OBJ_ChannelType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_FrictionCoefficient
        {
            get { return _OBJ_FrictionCoefficient; }
            set
            {
                if (_OBJ_FrictionCoefficient != value)
                {
                    ReportPropertyChanging("OBJ_FrictionCoefficient");
                    _OBJ_FrictionCoefficient = value;
                    ReportPropertyChanged("OBJ_FrictionCoefficient");
                }
            }
        }
        private decimal? _OBJ_FrictionCoefficient;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_RoughnessCoefficient
        {
            get { return _OBJ_RoughnessCoefficient; }
            set
            {
                if (_OBJ_RoughnessCoefficient != value)
                {
                    ReportPropertyChanging("OBJ_RoughnessCoefficient");
                    _OBJ_RoughnessCoefficient = value;
                    ReportPropertyChanged("OBJ_RoughnessCoefficient");
                }
            }
        }
        private decimal? _OBJ_RoughnessCoefficient;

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
        public int? OBJ_Population
        {
            get { return _OBJ_Population; }
            set
            {
                if (_OBJ_Population != value)
                {
                    ReportPropertyChanging("OBJ_Population");
                    _OBJ_Population = value;
                    ReportPropertyChanged("OBJ_Population");
                }
            }
        }
        private int? _OBJ_Population;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_TakeOffReference
        {
            get { return _OBJ_TakeOffReference; }
            set
            {
                if (_OBJ_TakeOffReference != value)
                {
                    ReportPropertyChanging("OBJ_TakeOffReference");
                    _OBJ_TakeOffReference = value;
                    ReportPropertyChanged("OBJ_TakeOffReference");
                }
            }
        }
        private string _OBJ_TakeOffReference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FinalCategory
        {
            get { return _OBJ_FinalCategory; }
            set
            {
                if (_OBJ_FinalCategory != value)
                {
                    ReportPropertyChanging("OBJ_FinalCategory");
                    _OBJ_FinalCategory = value;
                    ReportPropertyChanged("OBJ_FinalCategory");
                }
            }
        }
        private string _OBJ_FinalCategory;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Criticality
        {
            get { return _OBJ_Criticality; }
            set
            {
                if (_OBJ_Criticality != value)
                {
                    ReportPropertyChanging("OBJ_Criticality");
                    _OBJ_Criticality = value;
                    ReportPropertyChanged("OBJ_Criticality");
                }
            }
        }
        private string _OBJ_Criticality;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_JointingMethod
        {
            get { return _OBJ_JointingMethod; }
            set
            {
                if (_OBJ_JointingMethod != value)
                {
                    ReportPropertyChanging("OBJ_JointingMethod");
                    _OBJ_JointingMethod = value;
                    ReportPropertyChanged("OBJ_JointingMethod");
                }
            }
        }
        private string _OBJ_JointingMethod;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_CoatingMethod
        {
            get { return _OBJ_CoatingMethod; }
            set
            {
                if (_OBJ_CoatingMethod != value)
                {
                    ReportPropertyChanging("OBJ_CoatingMethod");
                    _OBJ_CoatingMethod = value;
                    ReportPropertyChanged("OBJ_CoatingMethod");
                }
            }
        }
        private string _OBJ_CoatingMethod;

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
        public decimal? OBJ_InflowDryWater
        {
            get { return _OBJ_InflowDryWater; }
            set
            {
                if (_OBJ_InflowDryWater != value)
                {
                    ReportPropertyChanging("OBJ_InflowDryWater");
                    _OBJ_InflowDryWater = value;
                    ReportPropertyChanged("OBJ_InflowDryWater");
                }
            }
        }
        private decimal? _OBJ_InflowDryWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_InflowForeignWater
        {
            get { return _OBJ_InflowForeignWater; }
            set
            {
                if (_OBJ_InflowForeignWater != value)
                {
                    ReportPropertyChanging("OBJ_InflowForeignWater");
                    _OBJ_InflowForeignWater = value;
                    ReportPropertyChanged("OBJ_InflowForeignWater");
                }
            }
        }
        private decimal? _OBJ_InflowForeignWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_InflowWasteWater
        {
            get { return _OBJ_InflowWasteWater; }
            set
            {
                if (_OBJ_InflowWasteWater != value)
                {
                    ReportPropertyChanging("OBJ_InflowWasteWater");
                    _OBJ_InflowWasteWater = value;
                    ReportPropertyChanged("OBJ_InflowWasteWater");
                }
            }
        }
        private decimal? _OBJ_InflowWasteWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_InflowIndustryWater
        {
            get { return _OBJ_InflowIndustryWater; }
            set
            {
                if (_OBJ_InflowIndustryWater != value)
                {
                    ReportPropertyChanging("OBJ_InflowIndustryWater");
                    _OBJ_InflowIndustryWater = value;
                    ReportPropertyChanged("OBJ_InflowIndustryWater");
                }
            }
        }
        private decimal? _OBJ_InflowIndustryWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_InflowRainWater
        {
            get { return _OBJ_InflowRainWater; }
            set
            {
                if (_OBJ_InflowRainWater != value)
                {
                    ReportPropertyChanging("OBJ_InflowRainWater");
                    _OBJ_InflowRainWater = value;
                    ReportPropertyChanged("OBJ_InflowRainWater");
                }
            }
        }
        private decimal? _OBJ_InflowRainWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_InflowDomesticWater
        {
            get { return _OBJ_InflowDomesticWater; }
            set
            {
                if (_OBJ_InflowDomesticWater != value)
                {
                    ReportPropertyChanging("OBJ_InflowDomesticWater");
                    _OBJ_InflowDomesticWater = value;
                    ReportPropertyChanged("OBJ_InflowDomesticWater");
                }
            }
        }
        private decimal? _OBJ_InflowDomesticWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_InflowCraftWater
        {
            get { return _OBJ_InflowCraftWater; }
            set
            {
                if (_OBJ_InflowCraftWater != value)
                {
                    ReportPropertyChanging("OBJ_InflowCraftWater");
                    _OBJ_InflowCraftWater = value;
                    ReportPropertyChanged("OBJ_InflowCraftWater");
                }
            }
        }
        private decimal? _OBJ_InflowCraftWater;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_InspInterval
        {
            get { return _OBJ_InspInterval; }
            set
            {
                if (_OBJ_InspInterval != value)
                {
                    ReportPropertyChanging("OBJ_InspInterval");
                    _OBJ_InspInterval = value;
                    ReportPropertyChanged("OBJ_InspInterval");
                }
            }
        }
        private int? _OBJ_InspInterval;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBJ_FlushInterval
        {
            get { return _OBJ_FlushInterval; }
            set
            {
                if (_OBJ_FlushInterval != value)
                {
                    ReportPropertyChanging("OBJ_FlushInterval");
                    _OBJ_FlushInterval = value;
                    ReportPropertyChanged("OBJ_FlushInterval");
                }
            }
        }
        private int? _OBJ_FlushInterval;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_RepairCostFactor
        {
            get { return _OBJ_RepairCostFactor; }
            set
            {
                if (_OBJ_RepairCostFactor != value)
                {
                    ReportPropertyChanging("OBJ_RepairCostFactor");
                    _OBJ_RepairCostFactor = value;
                    ReportPropertyChanged("OBJ_RepairCostFactor");
                }
            }
        }
        private decimal? _OBJ_RepairCostFactor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_OverallCostFactor
        {
            get { return _OBJ_OverallCostFactor; }
            set
            {
                if (_OBJ_OverallCostFactor != value)
                {
                    ReportPropertyChanging("OBJ_OverallCostFactor");
                    _OBJ_OverallCostFactor = value;
                    ReportPropertyChanged("OBJ_OverallCostFactor");
                }
            }
        }
        private decimal? _OBJ_OverallCostFactor;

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
        public decimal? OBJ_AltCoord1
        {
            get { return _OBJ_AltCoord1; }
            set
            {
                if (_OBJ_AltCoord1 != value)
                {
                    ReportPropertyChanging("OBJ_AltCoord1");
                    _OBJ_AltCoord1 = value;
                    ReportPropertyChanged("OBJ_AltCoord1");
                }
            }
        }
        private decimal? _OBJ_AltCoord1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_AltCoord2
        {
            get { return _OBJ_AltCoord2; }
            set
            {
                if (_OBJ_AltCoord2 != value)
                {
                    ReportPropertyChanging("OBJ_AltCoord2");
                    _OBJ_AltCoord2 = value;
                    ReportPropertyChanged("OBJ_AltCoord2");
                }
            }
        }
        private decimal? _OBJ_AltCoord2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_AltNode1
        {
            get { return _OBJ_AltNode1; }
            set
            {
                if (_OBJ_AltNode1 != value)
                {
                    ReportPropertyChanging("OBJ_AltNode1");
                    _OBJ_AltNode1 = value;
                    ReportPropertyChanged("OBJ_AltNode1");
                }
            }
        }
        private string _OBJ_AltNode1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_AltNode2
        {
            get { return _OBJ_AltNode2; }
            set
            {
                if (_OBJ_AltNode2 != value)
                {
                    ReportPropertyChanging("OBJ_AltNode2");
                    _OBJ_AltNode2 = value;
                    ReportPropertyChanged("OBJ_AltNode2");
                }
            }
        }
        private string _OBJ_AltNode2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_Distance
        {
            get { return _OBJ_Distance; }
            set
            {
                if (_OBJ_Distance != value)
                {
                    ReportPropertyChanging("OBJ_Distance");
                    _OBJ_Distance = value;
                    ReportPropertyChanged("OBJ_Distance");
                }
            }
        }
        private decimal? _OBJ_Distance;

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
        public decimal? OBJ_ClockPos
        {
            get { return _OBJ_ClockPos; }
            set
            {
                if (_OBJ_ClockPos != value)
                {
                    ReportPropertyChanging("OBJ_ClockPos");
                    _OBJ_ClockPos = value;
                    ReportPropertyChanged("OBJ_ClockPos");
                }
            }
        }
        private decimal? _OBJ_ClockPos;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_AxialAngle
        {
            get { return _OBJ_AxialAngle; }
            set
            {
                if (_OBJ_AxialAngle != value)
                {
                    ReportPropertyChanging("OBJ_AxialAngle");
                    _OBJ_AxialAngle = value;
                    ReportPropertyChanged("OBJ_AxialAngle");
                }
            }
        }
        private decimal? _OBJ_AxialAngle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_TangentAngle
        {
            get { return _OBJ_TangentAngle; }
            set
            {
                if (_OBJ_TangentAngle != value)
                {
                    ReportPropertyChanging("OBJ_TangentAngle");
                    _OBJ_TangentAngle = value;
                    ReportPropertyChanged("OBJ_TangentAngle");
                }
            }
        }
        private decimal? _OBJ_TangentAngle;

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
        public string OBJ_SatType
        {
            get { return _OBJ_SatType; }
            set
            {
                if (_OBJ_SatType != value)
                {
                    ReportPropertyChanging("OBJ_SatType");
                    _OBJ_SatType = value;
                    ReportPropertyChanged("OBJ_SatType");
                }
            }
        }
        private string _OBJ_SatType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SatSoilType
        {
            get { return _OBJ_SatSoilType; }
            set
            {
                if (_OBJ_SatSoilType != value)
                {
                    ReportPropertyChanging("OBJ_SatSoilType");
                    _OBJ_SatSoilType = value;
                    ReportPropertyChanged("OBJ_SatSoilType");
                }
            }
        }
        private string _OBJ_SatSoilType;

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
        public string OBJ_Outfall
        {
            get { return _OBJ_Outfall; }
            set
            {
                if (_OBJ_Outfall != value)
                {
                    ReportPropertyChanging("OBJ_Outfall");
                    _OBJ_Outfall = value;
                    ReportPropertyChanged("OBJ_Outfall");
                }
            }
        }
        private string _OBJ_Outfall;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Perforated
        {
            get { return _OBJ_Perforated; }
            set
            {
                if (_OBJ_Perforated != value)
                {
                    ReportPropertyChanging("OBJ_Perforated");
                    _OBJ_Perforated = value;
                    ReportPropertyChanged("OBJ_Perforated");
                }
            }
        }
        private string _OBJ_Perforated;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_Porous
        {
            get { return _OBJ_Porous; }
            set
            {
                if (_OBJ_Porous != value)
                {
                    ReportPropertyChanging("OBJ_Porous");
                    _OBJ_Porous = value;
                    ReportPropertyChanged("OBJ_Porous");
                }
            }
        }
        private string _OBJ_Porous;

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
        public string OBJ_FlowCertainty
        {
            get { return _OBJ_FlowCertainty; }
            set
            {
                if (_OBJ_FlowCertainty != value)
                {
                    ReportPropertyChanging("OBJ_FlowCertainty");
                    _OBJ_FlowCertainty = value;
                    ReportPropertyChanged("OBJ_FlowCertainty");
                }
            }
        }
        private string _OBJ_FlowCertainty;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ConnectionCertainty
        {
            get { return _OBJ_ConnectionCertainty; }
            set
            {
                if (_OBJ_ConnectionCertainty != value)
                {
                    ReportPropertyChanging("OBJ_ConnectionCertainty");
                    _OBJ_ConnectionCertainty = value;
                    ReportPropertyChanged("OBJ_ConnectionCertainty");
                }
            }
        }
        private string _OBJ_ConnectionCertainty;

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
        public string OBJ_SectionID
        {
            get { return _OBJ_SectionID; }
            set
            {
                if (_OBJ_SectionID != value)
                {
                    ReportPropertyChanging("OBJ_SectionID");
                    _OBJ_SectionID = value;
                    ReportPropertyChanged("OBJ_SectionID");
                }
            }
        }
        private string _OBJ_SectionID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SectionName
        {
            get { return _OBJ_SectionName; }
            set
            {
                if (_OBJ_SectionName != value)
                {
                    ReportPropertyChanging("OBJ_SectionName");
                    _OBJ_SectionName = value;
                    ReportPropertyChanged("OBJ_SectionName");
                }
            }
        }
        private string _OBJ_SectionName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SewerID
        {
            get { return _OBJ_SewerID; }
            set
            {
                if (_OBJ_SewerID != value)
                {
                    ReportPropertyChanging("OBJ_SewerID");
                    _OBJ_SewerID = value;
                    ReportPropertyChanged("OBJ_SewerID");
                }
            }
        }
        private string _OBJ_SewerID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_SewerName
        {
            get { return _OBJ_SewerName; }
            set
            {
                if (_OBJ_SewerName != value)
                {
                    ReportPropertyChanging("OBJ_SewerName");
                    _OBJ_SewerName = value;
                    ReportPropertyChanged("OBJ_SewerName");
                }
            }
        }
        private string _OBJ_SewerName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_BuildingID
        {
            get { return _OBJ_BuildingID; }
            set
            {
                if (_OBJ_BuildingID != value)
                {
                    ReportPropertyChanging("OBJ_BuildingID");
                    _OBJ_BuildingID = value;
                    ReportPropertyChanged("OBJ_BuildingID");
                }
            }
        }
        private string _OBJ_BuildingID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FromConnectionPointName
        {
            get { return _OBJ_FromConnectionPointName; }
            set
            {
                if (_OBJ_FromConnectionPointName != value)
                {
                    ReportPropertyChanging("OBJ_FromConnectionPointName");
                    _OBJ_FromConnectionPointName = value;
                    ReportPropertyChanged("OBJ_FromConnectionPointName");
                }
            }
        }
        private string _OBJ_FromConnectionPointName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_FromConnectionPointID
        {
            get { return _OBJ_FromConnectionPointID; }
            set
            {
                if (_OBJ_FromConnectionPointID != value)
                {
                    ReportPropertyChanging("OBJ_FromConnectionPointID");
                    _OBJ_FromConnectionPointID = value;
                    ReportPropertyChanged("OBJ_FromConnectionPointID");
                }
            }
        }
        private string _OBJ_FromConnectionPointID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ToConnectionPointName
        {
            get { return _OBJ_ToConnectionPointName; }
            set
            {
                if (_OBJ_ToConnectionPointName != value)
                {
                    ReportPropertyChanging("OBJ_ToConnectionPointName");
                    _OBJ_ToConnectionPointName = value;
                    ReportPropertyChanged("OBJ_ToConnectionPointName");
                }
            }
        }
        private string _OBJ_ToConnectionPointName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBJ_ToConnectionPointID
        {
            get { return _OBJ_ToConnectionPointID; }
            set
            {
                if (_OBJ_ToConnectionPointID != value)
                {
                    ReportPropertyChanging("OBJ_ToConnectionPointID");
                    _OBJ_ToConnectionPointID = value;
                    ReportPropertyChanged("OBJ_ToConnectionPointID");
                }
            }
        }
        private string _OBJ_ToConnectionPointID;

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
        public int? OBJ_LegOrder
        {
            get { return _OBJ_LegOrder; }
            set
            {
                if (_OBJ_LegOrder != value)
                {
                    ReportPropertyChanging("OBJ_LegOrder");
                    _OBJ_LegOrder = value;
                    ReportPropertyChanged("OBJ_LegOrder");
                }
            }
        }
        private int? _OBJ_LegOrder;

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
        public decimal? OBJ_FromOffset
        {
            get { return _OBJ_FromOffset; }
            set
            {
                if (_OBJ_FromOffset != value)
                {
                    ReportPropertyChanging("OBJ_FromOffset");
                    _OBJ_FromOffset = value;
                    ReportPropertyChanged("OBJ_FromOffset");
                }
            }
        }
        private decimal? _OBJ_FromOffset;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_ToOffset
        {
            get { return _OBJ_ToOffset; }
            set
            {
                if (_OBJ_ToOffset != value)
                {
                    ReportPropertyChanging("OBJ_ToOffset");
                    _OBJ_ToOffset = value;
                    ReportPropertyChanged("OBJ_ToOffset");
                }
            }
        }
        private decimal? _OBJ_ToOffset;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_FromHorizontalOffset
        {
            get { return _OBJ_FromHorizontalOffset; }
            set
            {
                if (_OBJ_FromHorizontalOffset != value)
                {
                    ReportPropertyChanging("OBJ_FromHorizontalOffset");
                    _OBJ_FromHorizontalOffset = value;
                    ReportPropertyChanged("OBJ_FromHorizontalOffset");
                }
            }
        }
        private decimal? _OBJ_FromHorizontalOffset;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBJ_ToHorizontalOffset
        {
            get { return _OBJ_ToHorizontalOffset; }
            set
            {
                if (_OBJ_ToHorizontalOffset != value)
                {
                    ReportPropertyChanging("OBJ_ToHorizontalOffset");
                    _OBJ_ToHorizontalOffset = value;
                    ReportPropertyChanged("OBJ_ToHorizontalOffset");
                }
            }
        }
        private decimal? _OBJ_ToHorizontalOffset;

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

        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_SECINSP_SECTION", "SECINSP")]
        public EntityCollection<SECINSP> SECINSP
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECINSP>("WCUSERModel.FK_SECINSP_SECTION", "SECINSP"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECINSP>("WCUSERModel.FK_SECINSP_SECTION", "SECINSP", value);
                }
            }
        }
    }
}
