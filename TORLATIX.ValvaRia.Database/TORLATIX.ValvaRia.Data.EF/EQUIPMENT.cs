// Generated from the EQUIPMENT table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>EQUIPMENT row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "EQUIPMENT")]
    [Serializable]
    public partial class EQUIPMENT : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid EQ_PK
        {
            get { return _EQ_PK; }
            set
            {
                if (_EQ_PK != value)
                {
                    ReportPropertyChanging("EQ_PK");
                    _EQ_PK = value;
                    ReportPropertyChanged("EQ_PK");
                }
            }
        }
        private Guid _EQ_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? EQ_Equipment_REF
        {
            get { return _EQ_Equipment_REF; }
            set
            {
                if (_EQ_Equipment_REF != value)
                {
                    ReportPropertyChanging("EQ_Equipment_REF");
                    _EQ_Equipment_REF = value;
                    ReportPropertyChanged("EQ_Equipment_REF");
                }
            }
        }
        private Guid? _EQ_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? EQ_Responsible_REF
        {
            get { return _EQ_Responsible_REF; }
            set
            {
                if (_EQ_Responsible_REF != value)
                {
                    ReportPropertyChanging("EQ_Responsible_REF");
                    _EQ_Responsible_REF = value;
                    ReportPropertyChanged("EQ_Responsible_REF");
                }
            }
        }
        private Guid? _EQ_Responsible_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? EQ_Participant_REF
        {
            get { return _EQ_Participant_REF; }
            set
            {
                if (_EQ_Participant_REF != value)
                {
                    ReportPropertyChanging("EQ_Participant_REF");
                    _EQ_Participant_REF = value;
                    ReportPropertyChanged("EQ_Participant_REF");
                }
            }
        }
        private Guid? _EQ_Participant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Key
        {
            get { return _EQ_Key; }
            set
            {
                if (_EQ_Key != value)
                {
                    ReportPropertyChanging("EQ_Key");
                    _EQ_Key = value;
                    ReportPropertyChanged("EQ_Key");
                }
            }
        }
        private string _EQ_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Type
        {
            get { return _EQ_Type; }
            set
            {
                if (_EQ_Type != value)
                {
                    ReportPropertyChanging("EQ_Type");
                    _EQ_Type = value;
                    ReportPropertyChanged("EQ_Type");
                }
            }
        }
        private string _EQ_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Display
        {
            get { return _EQ_Display; }
            set
            {
                if (_EQ_Display != value)
                {
                    ReportPropertyChanging("EQ_Display");
                    _EQ_Display = value;
                    ReportPropertyChanged("EQ_Display");
                }
            }
        }
        private string _EQ_Display;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Description
        {
            get { return _EQ_Description; }
            set
            {
                if (_EQ_Description != value)
                {
                    ReportPropertyChanging("EQ_Description");
                    _EQ_Description = value;
                    ReportPropertyChanged("EQ_Description");
                }
            }
        }
        private string _EQ_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Brand
        {
            get { return _EQ_Brand; }
            set
            {
                if (_EQ_Brand != value)
                {
                    ReportPropertyChanging("EQ_Brand");
                    _EQ_Brand = value;
                    ReportPropertyChanged("EQ_Brand");
                }
            }
        }
        private string _EQ_Brand;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Model
        {
            get { return _EQ_Model; }
            set
            {
                if (_EQ_Model != value)
                {
                    ReportPropertyChanging("EQ_Model");
                    _EQ_Model = value;
                    ReportPropertyChanged("EQ_Model");
                }
            }
        }
        private string _EQ_Model;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_LicenseTag
        {
            get { return _EQ_LicenseTag; }
            set
            {
                if (_EQ_LicenseTag != value)
                {
                    ReportPropertyChanging("EQ_LicenseTag");
                    _EQ_LicenseTag = value;
                    ReportPropertyChanged("EQ_LicenseTag");
                }
            }
        }
        private string _EQ_LicenseTag;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_InventoryNumber
        {
            get { return _EQ_InventoryNumber; }
            set
            {
                if (_EQ_InventoryNumber != value)
                {
                    ReportPropertyChanging("EQ_InventoryNumber");
                    _EQ_InventoryNumber = value;
                    ReportPropertyChanged("EQ_InventoryNumber");
                }
            }
        }
        private string _EQ_InventoryNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_SerialNumber
        {
            get { return _EQ_SerialNumber; }
            set
            {
                if (_EQ_SerialNumber != value)
                {
                    ReportPropertyChanging("EQ_SerialNumber");
                    _EQ_SerialNumber = value;
                    ReportPropertyChanged("EQ_SerialNumber");
                }
            }
        }
        private string _EQ_SerialNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_EnrollingNumber
        {
            get { return _EQ_EnrollingNumber; }
            set
            {
                if (_EQ_EnrollingNumber != value)
                {
                    ReportPropertyChanging("EQ_EnrollingNumber");
                    _EQ_EnrollingNumber = value;
                    ReportPropertyChanged("EQ_EnrollingNumber");
                }
            }
        }
        private string _EQ_EnrollingNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_ChassisNumber
        {
            get { return _EQ_ChassisNumber; }
            set
            {
                if (_EQ_ChassisNumber != value)
                {
                    ReportPropertyChanging("EQ_ChassisNumber");
                    _EQ_ChassisNumber = value;
                    ReportPropertyChanged("EQ_ChassisNumber");
                }
            }
        }
        private string _EQ_ChassisNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EQ_Weight
        {
            get { return _EQ_Weight; }
            set
            {
                if (_EQ_Weight != value)
                {
                    ReportPropertyChanging("EQ_Weight");
                    _EQ_Weight = value;
                    ReportPropertyChanged("EQ_Weight");
                }
            }
        }
        private decimal? _EQ_Weight;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Color
        {
            get { return _EQ_Color; }
            set
            {
                if (_EQ_Color != value)
                {
                    ReportPropertyChanging("EQ_Color");
                    _EQ_Color = value;
                    ReportPropertyChanged("EQ_Color");
                }
            }
        }
        private string _EQ_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_PictureFile
        {
            get { return _EQ_PictureFile; }
            set
            {
                if (_EQ_PictureFile != value)
                {
                    ReportPropertyChanging("EQ_PictureFile");
                    _EQ_PictureFile = value;
                    ReportPropertyChanged("EQ_PictureFile");
                }
            }
        }
        private string _EQ_PictureFile;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? EQ_NumberOfCrew
        {
            get { return _EQ_NumberOfCrew; }
            set
            {
                if (_EQ_NumberOfCrew != value)
                {
                    ReportPropertyChanging("EQ_NumberOfCrew");
                    _EQ_NumberOfCrew = value;
                    ReportPropertyChanged("EQ_NumberOfCrew");
                }
            }
        }
        private int? _EQ_NumberOfCrew;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? EQ_FunctionMask
        {
            get { return _EQ_FunctionMask; }
            set
            {
                if (_EQ_FunctionMask != value)
                {
                    ReportPropertyChanging("EQ_FunctionMask");
                    _EQ_FunctionMask = value;
                    ReportPropertyChanged("EQ_FunctionMask");
                }
            }
        }
        private int? _EQ_FunctionMask;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EQ_DateOfPurchase
        {
            get { return _EQ_DateOfPurchase; }
            set
            {
                if (_EQ_DateOfPurchase != value)
                {
                    ReportPropertyChanging("EQ_DateOfPurchase");
                    _EQ_DateOfPurchase = value;
                    ReportPropertyChanged("EQ_DateOfPurchase");
                }
            }
        }
        private DateTime? _EQ_DateOfPurchase;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EQ_PurchasePrice
        {
            get { return _EQ_PurchasePrice; }
            set
            {
                if (_EQ_PurchasePrice != value)
                {
                    ReportPropertyChanging("EQ_PurchasePrice");
                    _EQ_PurchasePrice = value;
                    ReportPropertyChanged("EQ_PurchasePrice");
                }
            }
        }
        private decimal? _EQ_PurchasePrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_OperatingState
        {
            get { return _EQ_OperatingState; }
            set
            {
                if (_EQ_OperatingState != value)
                {
                    ReportPropertyChanging("EQ_OperatingState");
                    _EQ_OperatingState = value;
                    ReportPropertyChanged("EQ_OperatingState");
                }
            }
        }
        private string _EQ_OperatingState;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? EQ_OperatingHours
        {
            get { return _EQ_OperatingHours; }
            set
            {
                if (_EQ_OperatingHours != value)
                {
                    ReportPropertyChanging("EQ_OperatingHours");
                    _EQ_OperatingHours = value;
                    ReportPropertyChanged("EQ_OperatingHours");
                }
            }
        }
        private int? _EQ_OperatingHours;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EQ_MaintInterval
        {
            get { return _EQ_MaintInterval; }
            set
            {
                if (_EQ_MaintInterval != value)
                {
                    ReportPropertyChanging("EQ_MaintInterval");
                    _EQ_MaintInterval = value;
                    ReportPropertyChanged("EQ_MaintInterval");
                }
            }
        }
        private decimal? _EQ_MaintInterval;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EQ_ServiceTime
        {
            get { return _EQ_ServiceTime; }
            set
            {
                if (_EQ_ServiceTime != value)
                {
                    ReportPropertyChanging("EQ_ServiceTime");
                    _EQ_ServiceTime = value;
                    ReportPropertyChanged("EQ_ServiceTime");
                }
            }
        }
        private decimal? _EQ_ServiceTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_ContactVia
        {
            get { return _EQ_ContactVia; }
            set
            {
                if (_EQ_ContactVia != value)
                {
                    ReportPropertyChanging("EQ_ContactVia");
                    _EQ_ContactVia = value;
                    ReportPropertyChanged("EQ_ContactVia");
                }
            }
        }
        private string _EQ_ContactVia;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_ContactMail
        {
            get { return _EQ_ContactMail; }
            set
            {
                if (_EQ_ContactMail != value)
                {
                    ReportPropertyChanging("EQ_ContactMail");
                    _EQ_ContactMail = value;
                    ReportPropertyChanged("EQ_ContactMail");
                }
            }
        }
        private string _EQ_ContactMail;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Tracking_ID
        {
            get { return _EQ_Tracking_ID; }
            set
            {
                if (_EQ_Tracking_ID != value)
                {
                    ReportPropertyChanging("EQ_Tracking_ID");
                    _EQ_Tracking_ID = value;
                    ReportPropertyChanged("EQ_Tracking_ID");
                }
            }
        }
        private string _EQ_Tracking_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_IncomeAccount
        {
            get { return _EQ_IncomeAccount; }
            set
            {
                if (_EQ_IncomeAccount != value)
                {
                    ReportPropertyChanging("EQ_IncomeAccount");
                    _EQ_IncomeAccount = value;
                    ReportPropertyChanged("EQ_IncomeAccount");
                }
            }
        }
        private string _EQ_IncomeAccount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_CostUnit
        {
            get { return _EQ_CostUnit; }
            set
            {
                if (_EQ_CostUnit != value)
                {
                    ReportPropertyChanging("EQ_CostUnit");
                    _EQ_CostUnit = value;
                    ReportPropertyChanged("EQ_CostUnit");
                }
            }
        }
        private string _EQ_CostUnit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EQ_HourlyRate1
        {
            get { return _EQ_HourlyRate1; }
            set
            {
                if (_EQ_HourlyRate1 != value)
                {
                    ReportPropertyChanging("EQ_HourlyRate1");
                    _EQ_HourlyRate1 = value;
                    ReportPropertyChanged("EQ_HourlyRate1");
                }
            }
        }
        private decimal? _EQ_HourlyRate1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EQ_HourlyRate2
        {
            get { return _EQ_HourlyRate2; }
            set
            {
                if (_EQ_HourlyRate2 != value)
                {
                    ReportPropertyChanging("EQ_HourlyRate2");
                    _EQ_HourlyRate2 = value;
                    ReportPropertyChanged("EQ_HourlyRate2");
                }
            }
        }
        private decimal? _EQ_HourlyRate2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? EQ_Interface_REF
        {
            get { return _EQ_Interface_REF; }
            set
            {
                if (_EQ_Interface_REF != value)
                {
                    ReportPropertyChanging("EQ_Interface_REF");
                    _EQ_Interface_REF = value;
                    ReportPropertyChanged("EQ_Interface_REF");
                }
            }
        }
        private Guid? _EQ_Interface_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_InterfaceType
        {
            get { return _EQ_InterfaceType; }
            set
            {
                if (_EQ_InterfaceType != value)
                {
                    ReportPropertyChanging("EQ_InterfaceType");
                    _EQ_InterfaceType = value;
                    ReportPropertyChanged("EQ_InterfaceType");
                }
            }
        }
        private string _EQ_InterfaceType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Foreign_REF
        {
            get { return _EQ_Foreign_REF; }
            set
            {
                if (_EQ_Foreign_REF != value)
                {
                    ReportPropertyChanging("EQ_Foreign_REF");
                    _EQ_Foreign_REF = value;
                    ReportPropertyChanged("EQ_Foreign_REF");
                }
            }
        }
        private string _EQ_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? EQ_SortOrder
        {
            get { return _EQ_SortOrder; }
            set
            {
                if (_EQ_SortOrder != value)
                {
                    ReportPropertyChanging("EQ_SortOrder");
                    _EQ_SortOrder = value;
                    ReportPropertyChanged("EQ_SortOrder");
                }
            }
        }
        private int? _EQ_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EQ_SysData
        {
            get { return _EQ_SysData; }
            set
            {
                if (_EQ_SysData != value)
                {
                    ReportPropertyChanging("EQ_SysData");
                    _EQ_SysData = value;
                    ReportPropertyChanged("EQ_SysData");
                }
            }
        }
        private decimal? _EQ_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EQ_Deleted
        {
            get { return _EQ_Deleted; }
            set
            {
                if (_EQ_Deleted != value)
                {
                    ReportPropertyChanging("EQ_Deleted");
                    _EQ_Deleted = value;
                    ReportPropertyChanged("EQ_Deleted");
                }
            }
        }
        private DateTime? _EQ_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EQ_TimeStamp
        {
            get { return _EQ_TimeStamp; }
            set
            {
                if (_EQ_TimeStamp != value)
                {
                    ReportPropertyChanging("EQ_TimeStamp");
                    _EQ_TimeStamp = value;
                    ReportPropertyChanged("EQ_TimeStamp");
                }
            }
        }
        private DateTime? _EQ_TimeStamp;
    }
}
