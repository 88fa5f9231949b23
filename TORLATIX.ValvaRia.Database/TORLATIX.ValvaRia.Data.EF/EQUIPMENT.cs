// Generated from the EQUIPMENT table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>EQUIPMENT row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "EQUIPMENT")]
    [Serializable]
    public partial class EQUIPMENT : TrackedEntity
    {
        /// <summary>
        /// EQ_PK is the only key column. The Guid? *_REF columns below are ordinary columns, so
        /// EntityObjectComparer ignores them when deciding whether two EQUIPMENT objects are the
        /// same row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid EQ_PK { get => _EQ_PK; set => SetValue(ref _EQ_PK, value, "EQ_PK"); }
        /// <summary>
        /// The getter returns this backing field directly. Writing it from inside the class
        /// bypasses SetValue, and [Serializable] field serialization stores these private fields.
        /// </summary>
        private Guid _EQ_PK;

        /// <summary>
        /// Set by name, a Guid? target is unwrapped to Guid before conversion. Text goes through
        /// Guid.Parse, a Guid value is stored unchanged, and null or DBNull clears the column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? EQ_Equipment_REF { get => _EQ_Equipment_REF; set => SetValue(ref _EQ_Equipment_REF, value, "EQ_Equipment_REF"); }
        private Guid? _EQ_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? EQ_Responsible_REF { get => _EQ_Responsible_REF; set => SetValue(ref _EQ_Responsible_REF, value, "EQ_Responsible_REF"); }
        private Guid? _EQ_Responsible_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? EQ_Participant_REF { get => _EQ_Participant_REF; set => SetValue(ref _EQ_Participant_REF, value, "EQ_Participant_REF"); }
        private Guid? _EQ_Participant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Key { get => _EQ_Key; set => SetValue(ref _EQ_Key, value, "EQ_Key"); }
        private string _EQ_Key;

        /// <summary>
        /// GetValue on a string column returns the stored string or null. Only writes by name
        /// convert values, reads do not.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Type { get => _EQ_Type; set => SetValue(ref _EQ_Type, value, "EQ_Type"); }
        private string _EQ_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Display { get => _EQ_Display; set => SetValue(ref _EQ_Display, value, "EQ_Display"); }
        private string _EQ_Display;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Description { get => _EQ_Description; set => SetValue(ref _EQ_Description, value, "EQ_Description"); }
        private string _EQ_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Brand { get => _EQ_Brand; set => SetValue(ref _EQ_Brand, value, "EQ_Brand"); }
        private string _EQ_Brand;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Model { get => _EQ_Model; set => SetValue(ref _EQ_Model, value, "EQ_Model"); }
        private string _EQ_Model;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_LicenseTag { get => _EQ_LicenseTag; set => SetValue(ref _EQ_LicenseTag, value, "EQ_LicenseTag"); }
        private string _EQ_LicenseTag;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_InventoryNumber { get => _EQ_InventoryNumber; set => SetValue(ref _EQ_InventoryNumber, value, "EQ_InventoryNumber"); }
        private string _EQ_InventoryNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_SerialNumber { get => _EQ_SerialNumber; set => SetValue(ref _EQ_SerialNumber, value, "EQ_SerialNumber"); }
        private string _EQ_SerialNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_EnrollingNumber { get => _EQ_EnrollingNumber; set => SetValue(ref _EQ_EnrollingNumber, value, "EQ_EnrollingNumber"); }
        private string _EQ_EnrollingNumber;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_ChassisNumber { get => _EQ_ChassisNumber; set => SetValue(ref _EQ_ChassisNumber, value, "EQ_ChassisNumber"); }
        private string _EQ_ChassisNumber;

        /// <summary>
        /// A decimal? set by name from an int converts exactly, so 1200 becomes 1200m. From a
        /// double it keeps at most 15 significant digits.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EQ_Weight { get => _EQ_Weight; set => SetValue(ref _EQ_Weight, value, "EQ_Weight"); }
        private decimal? _EQ_Weight;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Color { get => _EQ_Color; set => SetValue(ref _EQ_Color, value, "EQ_Color"); }
        private string _EQ_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_PictureFile { get => _EQ_PictureFile; set => SetValue(ref _EQ_PictureFile, value, "EQ_PictureFile"); }
        private string _EQ_PictureFile;

        /// <summary>
        /// An int? set by name from a long goes through Convert.ChangeType. A long beyond int
        /// range, such as 3000000000, throws OverflowException.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? EQ_NumberOfCrew { get => _EQ_NumberOfCrew; set => SetValue(ref _EQ_NumberOfCrew, value, "EQ_NumberOfCrew"); }
        private int? _EQ_NumberOfCrew;

        /// <summary>
        /// GetValue boxes the nullable value, so an unset mask comes back as null, not 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? EQ_FunctionMask { get => _EQ_FunctionMask; set => SetValue(ref _EQ_FunctionMask, value, "EQ_FunctionMask"); }
        private int? _EQ_FunctionMask;

        /// <summary>
        /// For a DateTime? column, text set by name is parsed with the invariant culture, whose
        /// short date order is month/day/year whatever the machine's locale.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EQ_DateOfPurchase { get => _EQ_DateOfPurchase; set => SetValue(ref _EQ_DateOfPurchase, value, "EQ_DateOfPurchase"); }
        private DateTime? _EQ_DateOfPurchase;

        /// <summary>
        /// A float set by name converts to decimal with about 7 significant digits, because
        /// Convert.ChangeType goes through Convert.ToDecimal(float).
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EQ_PurchasePrice { get => _EQ_PurchasePrice; set => SetValue(ref _EQ_PurchasePrice, value, "EQ_PurchasePrice"); }
        private decimal? _EQ_PurchasePrice;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_OperatingState { get => _EQ_OperatingState; set => SetValue(ref _EQ_OperatingState, value, "EQ_OperatingState"); }
        private string _EQ_OperatingState;

        /// <summary>
        /// A bool set by name becomes 1 or 0, because Convert.ChangeType maps true and false to
        /// those ints.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? EQ_OperatingHours { get => _EQ_OperatingHours; set => SetValue(ref _EQ_OperatingHours, value, "EQ_OperatingHours"); }
        private int? _EQ_OperatingHours;

        /// <summary>
        /// A decimal value passes the IsInstanceOfType check before any conversion, so it is stored
        /// exactly as given.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EQ_MaintInterval { get => _EQ_MaintInterval; set => SetValue(ref _EQ_MaintInterval, value, "EQ_MaintInterval"); }
        private decimal? _EQ_MaintInterval;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EQ_ServiceTime { get => _EQ_ServiceTime; set => SetValue(ref _EQ_ServiceTime, value, "EQ_ServiceTime"); }
        private decimal? _EQ_ServiceTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_ContactVia { get => _EQ_ContactVia; set => SetValue(ref _EQ_ContactVia, value, "EQ_ContactVia"); }
        private string _EQ_ContactVia;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_ContactMail { get => _EQ_ContactMail; set => SetValue(ref _EQ_ContactMail, value, "EQ_ContactMail"); }
        private string _EQ_ContactMail;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Tracking_ID { get => _EQ_Tracking_ID; set => SetValue(ref _EQ_Tracking_ID, value, "EQ_Tracking_ID"); }
        private string _EQ_Tracking_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_IncomeAccount { get => _EQ_IncomeAccount; set => SetValue(ref _EQ_IncomeAccount, value, "EQ_IncomeAccount"); }
        private string _EQ_IncomeAccount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_CostUnit { get => _EQ_CostUnit; set => SetValue(ref _EQ_CostUnit, value, "EQ_CostUnit"); }
        private string _EQ_CostUnit;

        /// <summary>
        /// Set by name from text, "45.50" gives 45.50m and keeps the trailing zero, because decimal
        /// parsing preserves the scale.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EQ_HourlyRate1 { get => _EQ_HourlyRate1; set => SetValue(ref _EQ_HourlyRate1, value, "EQ_HourlyRate1"); }
        private decimal? _EQ_HourlyRate1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EQ_HourlyRate2 { get => _EQ_HourlyRate2; set => SetValue(ref _EQ_HourlyRate2, value, "EQ_HourlyRate2"); }
        private decimal? _EQ_HourlyRate2;

        /// <summary>
        /// EQ_Interface_REF holds a Guid?, while EQ_InterfaceType and EQ_Foreign_REF hold text.
        /// Only this column goes through Guid.Parse when set by name with a string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? EQ_Interface_REF { get => _EQ_Interface_REF; set => SetValue(ref _EQ_Interface_REF, value, "EQ_Interface_REF"); }
        private Guid? _EQ_Interface_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_InterfaceType { get => _EQ_InterfaceType; set => SetValue(ref _EQ_InterfaceType, value, "EQ_InterfaceType"); }
        private string _EQ_InterfaceType;

        /// <summary>
        /// Despite its _REF suffix this is a string. Setting it by name with a Guid throws
        /// InvalidCastException from Convert.ChangeType, because Guid does not implement
        /// IConvertible, so pass the Guid's ToString() instead.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EQ_Foreign_REF { get => _EQ_Foreign_REF; set => SetValue(ref _EQ_Foreign_REF, value, "EQ_Foreign_REF"); }
        private string _EQ_Foreign_REF;

        /// <summary>
        /// Set by name, a double 2.5 goes through Convert.ToInt32 and rounds to even, giving 2.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? EQ_SortOrder { get => _EQ_SortOrder; set => SetValue(ref _EQ_SortOrder, value, "EQ_SortOrder"); }
        private int? _EQ_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EQ_SysData { get => _EQ_SysData; set => SetValue(ref _EQ_SysData, value, "EQ_SysData"); }
        private decimal? _EQ_SysData;

        /// <summary>
        /// EQ_Deleted is the only public DateTime? property here whose name ends in _Deleted, so
        /// MarkDeleted writes local DateTime.Now into it. A non-null value is what that call
        /// leaves.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EQ_Deleted { get => _EQ_Deleted; set => SetValue(ref _EQ_Deleted, value, "EQ_Deleted"); }
        private DateTime? _EQ_Deleted;

        /// <summary>
        /// EQ_TimeStamp is also DateTime?, but only the _Deleted suffix qualifies a column, so
        /// MarkDeleted never writes it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EQ_TimeStamp { get => _EQ_TimeStamp; set => SetValue(ref _EQ_TimeStamp, value, "EQ_TimeStamp"); }
        private DateTime? _EQ_TimeStamp;
    }
}
