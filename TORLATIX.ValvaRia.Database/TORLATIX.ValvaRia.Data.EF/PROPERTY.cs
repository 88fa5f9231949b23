// Generated from the PROPERTY table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PROPERTY row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "PROPERTY")]
    [Serializable]
    public partial class PROPERTY : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PROP_PK
        {
            get { return _PROP_PK; }
            set
            {
                if (_PROP_PK != value)
                {
                    ReportPropertyChanging("PROP_PK");
                    _PROP_PK = value;
                    ReportPropertyChanged("PROP_PK");
                }
            }
        }
        private Guid _PROP_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? PROP_Property_REF
        {
            get { return _PROP_Property_REF; }
            set
            {
                if (_PROP_Property_REF != value)
                {
                    ReportPropertyChanging("PROP_Property_REF");
                    _PROP_Property_REF = value;
                    ReportPropertyChanged("PROP_Property_REF");
                }
            }
        }
        private Guid? _PROP_Property_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Key
        {
            get { return _PROP_Key; }
            set
            {
                if (_PROP_Key != value)
                {
                    ReportPropertyChanging("PROP_Key");
                    _PROP_Key = value;
                    ReportPropertyChanged("PROP_Key");
                }
            }
        }
        private string _PROP_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Type
        {
            get { return _PROP_Type; }
            set
            {
                if (_PROP_Type != value)
                {
                    ReportPropertyChanging("PROP_Type");
                    _PROP_Type = value;
                    ReportPropertyChanged("PROP_Type");
                }
            }
        }
        private string _PROP_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_PropertyType
        {
            get { return _PROP_PropertyType; }
            set
            {
                if (_PROP_PropertyType != value)
                {
                    ReportPropertyChanging("PROP_PropertyType");
                    _PROP_PropertyType = value;
                    ReportPropertyChanged("PROP_PropertyType");
                }
            }
        }
        private string _PROP_PropertyType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Display
        {
            get { return _PROP_Display; }
            set
            {
                if (_PROP_Display != value)
                {
                    ReportPropertyChanging("PROP_Display");
                    _PROP_Display = value;
                    ReportPropertyChanged("PROP_Display");
                }
            }
        }
        private string _PROP_Display;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Name1
        {
            get { return _PROP_Name1; }
            set
            {
                if (_PROP_Name1 != value)
                {
                    ReportPropertyChanging("PROP_Name1");
                    _PROP_Name1 = value;
                    ReportPropertyChanged("PROP_Name1");
                }
            }
        }
        private string _PROP_Name1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Name2
        {
            get { return _PROP_Name2; }
            set
            {
                if (_PROP_Name2 != value)
                {
                    ReportPropertyChanging("PROP_Name2");
                    _PROP_Name2 = value;
                    ReportPropertyChanged("PROP_Name2");
                }
            }
        }
        private string _PROP_Name2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Name3
        {
            get { return _PROP_Name3; }
            set
            {
                if (_PROP_Name3 != value)
                {
                    ReportPropertyChanging("PROP_Name3");
                    _PROP_Name3 = value;
                    ReportPropertyChanged("PROP_Name3");
                }
            }
        }
        private string _PROP_Name3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Name4
        {
            get { return _PROP_Name4; }
            set
            {
                if (_PROP_Name4 != value)
                {
                    ReportPropertyChanging("PROP_Name4");
                    _PROP_Name4 = value;
                    ReportPropertyChanged("PROP_Name4");
                }
            }
        }
        private string _PROP_Name4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_AddressKey
        {
            get { return _PROP_AddressKey; }
            set
            {
                if (_PROP_AddressKey != value)
                {
                    ReportPropertyChanging("PROP_AddressKey");
                    _PROP_AddressKey = value;
                    ReportPropertyChanged("PROP_AddressKey");
                }
            }
        }
        private string _PROP_AddressKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Address1
        {
            get { return _PROP_Address1; }
            set
            {
                if (_PROP_Address1 != value)
                {
                    ReportPropertyChanging("PROP_Address1");
                    _PROP_Address1 = value;
                    ReportPropertyChanged("PROP_Address1");
                }
            }
        }
        private string _PROP_Address1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Address2
        {
            get { return _PROP_Address2; }
            set
            {
                if (_PROP_Address2 != value)
                {
                    ReportPropertyChanging("PROP_Address2");
                    _PROP_Address2 = value;
                    ReportPropertyChanged("PROP_Address2");
                }
            }
        }
        private string _PROP_Address2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Address3
        {
            get { return _PROP_Address3; }
            set
            {
                if (_PROP_Address3 != value)
                {
                    ReportPropertyChanging("PROP_Address3");
                    _PROP_Address3 = value;
                    ReportPropertyChanged("PROP_Address3");
                }
            }
        }
        private string _PROP_Address3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Address4
        {
            get { return _PROP_Address4; }
            set
            {
                if (_PROP_Address4 != value)
                {
                    ReportPropertyChanging("PROP_Address4");
                    _PROP_Address4 = value;
                    ReportPropertyChanged("PROP_Address4");
                }
            }
        }
        private string _PROP_Address4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_POBox
        {
            get { return _PROP_POBox; }
            set
            {
                if (_PROP_POBox != value)
                {
                    ReportPropertyChanging("PROP_POBox");
                    _PROP_POBox = value;
                    ReportPropertyChanged("PROP_POBox");
                }
            }
        }
        private string _PROP_POBox;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_ZIPCode
        {
            get { return _PROP_ZIPCode; }
            set
            {
                if (_PROP_ZIPCode != value)
                {
                    ReportPropertyChanging("PROP_ZIPCode");
                    _PROP_ZIPCode = value;
                    ReportPropertyChanged("PROP_ZIPCode");
                }
            }
        }
        private string _PROP_ZIPCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_CityKey
        {
            get { return _PROP_CityKey; }
            set
            {
                if (_PROP_CityKey != value)
                {
                    ReportPropertyChanging("PROP_CityKey");
                    _PROP_CityKey = value;
                    ReportPropertyChanged("PROP_CityKey");
                }
            }
        }
        private string _PROP_CityKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_CityName
        {
            get { return _PROP_CityName; }
            set
            {
                if (_PROP_CityName != value)
                {
                    ReportPropertyChanging("PROP_CityName");
                    _PROP_CityName = value;
                    ReportPropertyChanged("PROP_CityName");
                }
            }
        }
        private string _PROP_CityName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_CountryKey
        {
            get { return _PROP_CountryKey; }
            set
            {
                if (_PROP_CountryKey != value)
                {
                    ReportPropertyChanging("PROP_CountryKey");
                    _PROP_CountryKey = value;
                    ReportPropertyChanged("PROP_CountryKey");
                }
            }
        }
        private string _PROP_CountryKey;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_CountryName
        {
            get { return _PROP_CountryName; }
            set
            {
                if (_PROP_CountryName != value)
                {
                    ReportPropertyChanging("PROP_CountryName");
                    _PROP_CountryName = value;
                    ReportPropertyChanged("PROP_CountryName");
                }
            }
        }
        private string _PROP_CountryName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_ObjectType
        {
            get { return _PROP_ObjectType; }
            set
            {
                if (_PROP_ObjectType != value)
                {
                    ReportPropertyChanging("PROP_ObjectType");
                    _PROP_ObjectType = value;
                    ReportPropertyChanged("PROP_ObjectType");
                }
            }
        }
        private string _PROP_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_ObjectNumber
        {
            get { return _PROP_ObjectNumber; }
            set
            {
                if (_PROP_ObjectNumber != value)
                {
                    ReportPropertyChanging("PROP_ObjectNumber");
                    _PROP_ObjectNumber = value;
                    ReportPropertyChanged("PROP_ObjectNumber");
                }
            }
        }
        private string _PROP_ObjectNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_ObjectDescription
        {
            get { return _PROP_ObjectDescription; }
            set
            {
                if (_PROP_ObjectDescription != value)
                {
                    ReportPropertyChanging("PROP_ObjectDescription");
                    _PROP_ObjectDescription = value;
                    ReportPropertyChanged("PROP_ObjectDescription");
                }
            }
        }
        private string _PROP_ObjectDescription;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_CadastreNumber
        {
            get { return _PROP_CadastreNumber; }
            set
            {
                if (_PROP_CadastreNumber != value)
                {
                    ReportPropertyChanging("PROP_CadastreNumber");
                    _PROP_CadastreNumber = value;
                    ReportPropertyChanged("PROP_CadastreNumber");
                }
            }
        }
        private string _PROP_CadastreNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PROP_YearOfConstruction
        {
            get { return _PROP_YearOfConstruction; }
            set
            {
                if (_PROP_YearOfConstruction != value)
                {
                    ReportPropertyChanging("PROP_YearOfConstruction");
                    _PROP_YearOfConstruction = value;
                    ReportPropertyChanged("PROP_YearOfConstruction");
                }
            }
        }
        private int? _PROP_YearOfConstruction;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PROP_NoOfTenants
        {
            get { return _PROP_NoOfTenants; }
            set
            {
                if (_PROP_NoOfTenants != value)
                {
                    ReportPropertyChanging("PROP_NoOfTenants");
                    _PROP_NoOfTenants = value;
                    ReportPropertyChanged("PROP_NoOfTenants");
                }
            }
        }
        private int? _PROP_NoOfTenants;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PROP_NoOfFloors
        {
            get { return _PROP_NoOfFloors; }
            set
            {
                if (_PROP_NoOfFloors != value)
                {
                    ReportPropertyChanging("PROP_NoOfFloors");
                    _PROP_NoOfFloors = value;
                    ReportPropertyChanged("PROP_NoOfFloors");
                }
            }
        }
        private int? _PROP_NoOfFloors;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PROP_WaterFlow
        {
            get { return _PROP_WaterFlow; }
            set
            {
                if (_PROP_WaterFlow != value)
                {
                    ReportPropertyChanging("PROP_WaterFlow");
                    _PROP_WaterFlow = value;
                    ReportPropertyChanged("PROP_WaterFlow");
                }
            }
        }
        private decimal? _PROP_WaterFlow;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_LogoFile
        {
            get { return _PROP_LogoFile; }
            set
            {
                if (_PROP_LogoFile != value)
                {
                    ReportPropertyChanging("PROP_LogoFile");
                    _PROP_LogoFile = value;
                    ReportPropertyChanged("PROP_LogoFile");
                }
            }
        }
        private string _PROP_LogoFile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Accessibility
        {
            get { return _PROP_Accessibility; }
            set
            {
                if (_PROP_Accessibility != value)
                {
                    ReportPropertyChanging("PROP_Accessibility");
                    _PROP_Accessibility = value;
                    ReportPropertyChanged("PROP_Accessibility");
                }
            }
        }
        private string _PROP_Accessibility;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_MemoExt
        {
            get { return _PROP_MemoExt; }
            set
            {
                if (_PROP_MemoExt != value)
                {
                    ReportPropertyChanging("PROP_MemoExt");
                    _PROP_MemoExt = value;
                    ReportPropertyChanged("PROP_MemoExt");
                }
            }
        }
        private string _PROP_MemoExt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_MemoInt
        {
            get { return _PROP_MemoInt; }
            set
            {
                if (_PROP_MemoInt != value)
                {
                    ReportPropertyChanging("PROP_MemoInt");
                    _PROP_MemoInt = value;
                    ReportPropertyChanged("PROP_MemoInt");
                }
            }
        }
        private string _PROP_MemoInt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_MemoDispo
        {
            get { return _PROP_MemoDispo; }
            set
            {
                if (_PROP_MemoDispo != value)
                {
                    ReportPropertyChanging("PROP_MemoDispo");
                    _PROP_MemoDispo = value;
                    ReportPropertyChanged("PROP_MemoDispo");
                }
            }
        }
        private string _PROP_MemoDispo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Memo1
        {
            get { return _PROP_Memo1; }
            set
            {
                if (_PROP_Memo1 != value)
                {
                    ReportPropertyChanging("PROP_Memo1");
                    _PROP_Memo1 = value;
                    ReportPropertyChanged("PROP_Memo1");
                }
            }
        }
        private string _PROP_Memo1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Memo2
        {
            get { return _PROP_Memo2; }
            set
            {
                if (_PROP_Memo2 != value)
                {
                    ReportPropertyChanging("PROP_Memo2");
                    _PROP_Memo2 = value;
                    ReportPropertyChanged("PROP_Memo2");
                }
            }
        }
        private string _PROP_Memo2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Memo3
        {
            get { return _PROP_Memo3; }
            set
            {
                if (_PROP_Memo3 != value)
                {
                    ReportPropertyChanging("PROP_Memo3");
                    _PROP_Memo3 = value;
                    ReportPropertyChanged("PROP_Memo3");
                }
            }
        }
        private string _PROP_Memo3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Responsible
        {
            get { return _PROP_Responsible; }
            set
            {
                if (_PROP_Responsible != value)
                {
                    ReportPropertyChanging("PROP_Responsible");
                    _PROP_Responsible = value;
                    ReportPropertyChanged("PROP_Responsible");
                }
            }
        }
        private string _PROP_Responsible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_VVSNumber
        {
            get { return _PROP_VVSNumber; }
            set
            {
                if (_PROP_VVSNumber != value)
                {
                    ReportPropertyChanging("PROP_VVSNumber");
                    _PROP_VVSNumber = value;
                    ReportPropertyChanged("PROP_VVSNumber");
                }
            }
        }
        private string _PROP_VVSNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PROP_PlanExists
        {
            get { return _PROP_PlanExists; }
            set
            {
                if (_PROP_PlanExists != value)
                {
                    ReportPropertyChanging("PROP_PlanExists");
                    _PROP_PlanExists = value;
                    ReportPropertyChanged("PROP_PlanExists");
                }
            }
        }
        private bool? _PROP_PlanExists;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PROP_Discount
        {
            get { return _PROP_Discount; }
            set
            {
                if (_PROP_Discount != value)
                {
                    ReportPropertyChanging("PROP_Discount");
                    _PROP_Discount = value;
                    ReportPropertyChanged("PROP_Discount");
                }
            }
        }
        private decimal? _PROP_Discount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PROP_SendLetter
        {
            get { return _PROP_SendLetter; }
            set
            {
                if (_PROP_SendLetter != value)
                {
                    ReportPropertyChanging("PROP_SendLetter");
                    _PROP_SendLetter = value;
                    ReportPropertyChanged("PROP_SendLetter");
                }
            }
        }
        private bool? _PROP_SendLetter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PROP_SendState
        {
            get { return _PROP_SendState; }
            set
            {
                if (_PROP_SendState != value)
                {
                    ReportPropertyChanging("PROP_SendState");
                    _PROP_SendState = value;
                    ReportPropertyChanged("PROP_SendState");
                }
            }
        }
        private int? _PROP_SendState;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PROP_DateSendLetter
        {
            get { return _PROP_DateSendLetter; }
            set
            {
                if (_PROP_DateSendLetter != value)
                {
                    ReportPropertyChanging("PROP_DateSendLetter");
                    _PROP_DateSendLetter = value;
                    ReportPropertyChanged("PROP_DateSendLetter");
                }
            }
        }
        private DateTime? _PROP_DateSendLetter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PROP_Secured
        {
            get { return _PROP_Secured; }
            set
            {
                if (_PROP_Secured != value)
                {
                    ReportPropertyChanging("PROP_Secured");
                    _PROP_Secured = value;
                    ReportPropertyChanged("PROP_Secured");
                }
            }
        }
        private bool? _PROP_Secured;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PROP_Map
        {
            get { return _PROP_Map; }
            set
            {
                if (_PROP_Map != value)
                {
                    ReportPropertyChanging("PROP_Map");
                    _PROP_Map = value;
                    ReportPropertyChanged("PROP_Map");
                }
            }
        }
        private string _PROP_Map;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PROP_X_Coordinate
        {
            get { return _PROP_X_Coordinate; }
            set
            {
                if (_PROP_X_Coordinate != value)
                {
                    ReportPropertyChanging("PROP_X_Coordinate");
                    _PROP_X_Coordinate = value;
                    ReportPropertyChanged("PROP_X_Coordinate");
                }
            }
        }
        private decimal? _PROP_X_Coordinate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PROP_Y_Coordinate
        {
            get { return _PROP_Y_Coordinate; }
            set
            {
                if (_PROP_Y_Coordinate != value)
                {
                    ReportPropertyChanging("PROP_Y_Coordinate");
                    _PROP_Y_Coordinate = value;
                    ReportPropertyChanged("PROP_Y_Coordinate");
                }
            }
        }
        private decimal? _PROP_Y_Coordinate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PROP_Z_Coordinate
        {
            get { return _PROP_Z_Coordinate; }
            set
            {
                if (_PROP_Z_Coordinate != value)
                {
                    ReportPropertyChanging("PROP_Z_Coordinate");
                    _PROP_Z_Coordinate = value;
                    ReportPropertyChanged("PROP_Z_Coordinate");
                }
            }
        }
        private decimal? _PROP_Z_Coordinate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PROP_SortOrder
        {
            get { return _PROP_SortOrder; }
            set
            {
                if (_PROP_SortOrder != value)
                {
                    ReportPropertyChanging("PROP_SortOrder");
                    _PROP_SortOrder = value;
                    ReportPropertyChanged("PROP_SortOrder");
                }
            }
        }
        private int? _PROP_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PROP_SysData
        {
            get { return _PROP_SysData; }
            set
            {
                if (_PROP_SysData != value)
                {
                    ReportPropertyChanging("PROP_SysData");
                    _PROP_SysData = value;
                    ReportPropertyChanged("PROP_SysData");
                }
            }
        }
        private decimal? _PROP_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PROP_Deleted
        {
            get { return _PROP_Deleted; }
            set
            {
                if (_PROP_Deleted != value)
                {
                    ReportPropertyChanging("PROP_Deleted");
                    _PROP_Deleted = value;
                    ReportPropertyChanged("PROP_Deleted");
                }
            }
        }
        private DateTime? _PROP_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PROP_TimeStamp
        {
            get { return _PROP_TimeStamp; }
            set
            {
                if (_PROP_TimeStamp != value)
                {
                    ReportPropertyChanging("PROP_TimeStamp");
                    _PROP_TimeStamp = value;
                    ReportPropertyChanged("PROP_TimeStamp");
                }
            }
        }
        private DateTime? _PROP_TimeStamp;
    }
}
