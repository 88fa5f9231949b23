/*
 * Maps one PROPERTY row onto a DataModelBase subclass. Every column is a public property whose
 * getter calls GetPropertyValue<T>() and whose setter calls SetPropertyValue(value), so the class
 * declares no fields and has no logic beyond choosing each column's CLR type. Storage, and
 * anything done on a get or set, happens in the base class. The key is a Guid, text is string,
 * optional numbers, flags and dates are nullable value types, and the logo image is a byte array.
 * The properties do not depend on each other, so they can be read or written in any order.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    /// <summary>
    /// Represents the PROPERTY table in WCMETA.db3 (Properties/Organizations/Addresses).
    /// Primary Key: PROP_PK (UNIQUEIDENTIFIER)
    /// </summary>
    public class PROPERTY : DataModelBase
    {
        /// <summary>
        /// Unlike every other property in this class, this is a non-nullable value type, so the
        /// getter can never return null for the key.
        /// </summary>
        public Guid PROP_PK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// This is a nullable Guid, unlike the key, so a row may have no reference at all. This
        /// class does not check that a value matches any existing PROP_PK.
        /// </summary>
        public Guid? PROP_Property_REF
        {
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }

        public string PROP_Key
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Type
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_PropertyType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Display
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Name1
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Name2
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Name3
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Name4
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_AddressKey
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Address1
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Address2
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Address3
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Address4
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_POBox
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// The postal code is held as a string rather than a number, so a code such as 01234 keeps
        /// its leading zero, and codes with letters or spaces fit too.
        /// </summary>
        public string PROP_ZIPCode
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// The key and name for city and for country are separate string properties. Nothing here
        /// keeps PROP_CityKey consistent with PROP_CityName, so code that changes one must update
        /// the other itself.
        /// </summary>
        public string PROP_CityKey
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_CityName
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_CountryKey
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_CountryName
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_ObjectType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_ObjectNumber
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_ObjectDescription
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_CadastreNumber
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// The int? columns that follow keep null (not recorded) and 0 as distinct values. No range
        /// is enforced, so a negative year or floor count is accepted as set.
        /// </summary>
        public int? PROP_YearOfConstruction
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        public int? PROP_NoOfTenants
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        public int? PROP_NoOfFloors
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Using decimal? keeps the figure exact in base ten, so a value such as 0.1 reads back as
        /// 0.1 rather than as a binary approximation.
        /// </summary>
        public decimal? PROP_WaterFlow
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        public string PROP_LogoFile
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Accessibility
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// The raw bytes are separate from PROP_LogoFile, so setting one neither fills nor clears
        /// the other, and null is an allowed value.
        /// </summary>
        public byte[] PROP_LogoImage
        {
            get => GetPropertyValue<byte[]>();
            set => SetPropertyValue(value);
        }

        public string PROP_MemoExt
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_MemoInt
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_MemoDispo
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Memo1
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Memo2
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Memo3
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_Responsible
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PROP_VVSNumber
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// This nullable bool has three states: true, false and null. Code testing it must handle
        /// null explicitly, for example with == true, because a bare bool? does not compile as an
        /// if condition.
        /// </summary>
        public bool? PROP_PlanExists
        {
            get => GetPropertyValue<bool?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// No bounds are applied here, so any decimal is handed to the base class unchanged,
        /// including negatives or values above 100.
        /// </summary>
        public decimal? PROP_Discount
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        public bool? PROP_SendLetter
        {
            get => GetPropertyValue<bool?>();
            set => SetPropertyValue(value);
        }

        public int? PROP_SendState
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// This is set independently of PROP_SendLetter and PROP_SendState. The class neither
        /// requires a date when the flag is true nor clears it when the flag is false.
        /// </summary>
        public DateTime? PROP_DateSendLetter
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }

        public bool? PROP_Secured
        {
            get => GetPropertyValue<bool?>();
            set => SetPropertyValue(value);
        }

        public string PROP_Map
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// X, Y and Z are three independent nullable decimals, so a row can hold a position with
        /// only some axes filled. Code that treats them as a point should check each one for null.
        /// </summary>
        public decimal? PROP_X_Coordinate
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        public decimal? PROP_Y_Coordinate
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        public decimal? PROP_Z_Coordinate
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Because this is nullable, any sort on it must decide where null rows go. For example,
        /// with a = 3 and b = null, both a &lt; b and a &gt; b are false.
        /// </summary>
        public int? PROP_SortOrder
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        public decimal? PROP_SysData
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// A null value here is a state separate from every date. Nothing in this class filters
        /// rows or changes other properties when it is set.
        /// </summary>
        public DateTime? PROP_Deleted
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }

        public DateTime? PROP_TimeStamp
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }
    }
}
