/*
 * Holds the descriptive, purchase, operating and accounting data for one piece of equipment, keyed
 * by a non-nullable Guid. Every property is read and written through the inherited DataModelBase
 * accessors. Several other types in this namespace hold Guid properties named for equipment, such
 * as EQINTX, EQOPX, EQSENS and COSTPOS, and these have the same type as EQ_PK. Apart from the key,
 * every member is nullable or a reference type, so an instance can have only its key set.
 */
using CalveFen.Data.Model.Abstracts;
using System;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class EQUIPMENT : DataModelBase
    {
        public Guid EQ_PK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }
        /// <summary>
        /// This is a nullable Guid of the same type as EQ_PK, so one record can hold another
        /// record's key here. Nothing in this class stops it from holding its own key.
        /// </summary>
        public Guid? EQ_Equipment_REF { get => GetPropertyValue<Guid?>(); set => SetPropertyValue(value); }
        public Guid? EQ_Responsible_REF { get => GetPropertyValue<Guid?>(); set => SetPropertyValue(value); }
        public Guid? EQ_Participant_REF { get => GetPropertyValue<Guid?>(); set => SetPropertyValue(value); }
        /// <summary>
        /// The identifying strings (key, license tag, inventory, serial, enrolling and chassis
        /// numbers) have no uniqueness or format check in this class.
        /// </summary>
        public string EQ_Key { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_Type { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_Display { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_Description { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_Brand { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_Model { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_LicenseTag { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_InventoryNumber { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_SerialNumber { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_EnrollingNumber { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_ChassisNumber { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public decimal? EQ_Weight { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public string EQ_Color { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_PictureFile { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        /// <summary>
        /// The raw image bytes sit beside the PictureFile string above, and this class does not
        /// keep the two in step or check that either is set.
        /// </summary>
        public byte[] EQ_PictureImage { get => GetPropertyValue<byte[]>(); set => SetPropertyValue(value); }
        public int? EQ_NumberOfCrew { get => GetPropertyValue<int?>(); set => SetPropertyValue(value); }
        /// <summary>
        /// FunctionMask is a plain int?, and no bit meanings are defined or checked here.
        /// </summary>
        public int? EQ_FunctionMask { get => GetPropertyValue<int?>(); set => SetPropertyValue(value); }
        public DateTime? EQ_DateOfPurchase { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
        public decimal? EQ_PurchasePrice { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public string EQ_OperatingState { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        /// <summary>
        /// OperatingHours is a whole int?, while MaintInterval and ServiceTime below are decimal?,
        /// so those two can hold fractions where the hour count cannot.
        /// </summary>
        public int? EQ_OperatingHours { get => GetPropertyValue<int?>(); set => SetPropertyValue(value); }
        public decimal? EQ_MaintInterval { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public decimal? EQ_ServiceTime { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public string EQ_ContactVia { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_ContactMail { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_Tracking_ID { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_IncomeAccount { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_CostUnit { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        /// <summary>
        /// The two hourly rates are stored side by side. This class picks neither of them and
        /// computes no cost from them.
        /// </summary>
        public decimal? EQ_HourlyRate1 { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public decimal? EQ_HourlyRate2 { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        /// <summary>
        /// Interface_REF is a nullable Guid, while Foreign_REF below is a string, so Foreign_REF
        /// can hold keys that are not Guids.
        /// </summary>
        public Guid? EQ_Interface_REF { get => GetPropertyValue<Guid?>(); set => SetPropertyValue(value); }
        public string EQ_InterfaceType { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EQ_Foreign_REF { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public int? EQ_SortOrder { get => GetPropertyValue<int?>(); set => SetPropertyValue(value); }
        public decimal? EQ_SysData { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        /// <summary>
        /// Deleted is a nullable timestamp, and this class neither sets it nor hides records that
        /// have it set.
        /// </summary>
        public DateTime? EQ_Deleted { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
        public DateTime? EQ_TimeStamp { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
    }
}
