/*
 * Maps one REHABATTR row onto DataModelBase. Each column forwards its get and set to the base
 * helpers with its own CLR type, and there is no validation or derived value. Apart from the Guid
 * key, only RA_TypeFlag is non-nullable. Every other value may be null, so readers must handle
 * null for the link, the quantities, the length and the dates.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    /// <summary>
    /// Represents the REHABATTR table in WCMETA.db3 (Rehabilitation Attributes).
    /// Primary Key: RA_PK (UNIQUEIDENTIFIER)
    /// </summary>
    public class REHABATTR : DataModelBase
    {
        public Guid RA_PK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// This link is a nullable Guid, unlike the Guid links in REATX and PROPX, so an attribute
        /// here may belong to no rehabilitation.
        /// </summary>
        public Guid? RA_Rehab_FK
        {
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// This is a 64-bit non-nullable value, so reading it never yields null, and it holds
        /// values beyond the int range. For example, 3000000000 fits here but not in an int.
        /// </summary>
        public long RA_TypeFlag
        {
            get => GetPropertyValue<long>();
            set => SetPropertyValue(value);
        }

        public string RA_Type
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string RA_Code
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string RA_Description
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// The two quantities are independent nullable decimals. No unit is stored with them in
        /// this class, and nothing relates one to the other.
        /// </summary>
        public decimal? RA_Quantity1
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        public decimal? RA_Quantity2
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// This optional Guid reference and the RA_Field and RA_Property strings below are set
        /// separately, and this class does not check that they agree with one another.
        /// </summary>
        public Guid? RA_TableDir_REF
        {
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }

        public string RA_Field
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string RA_Property
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string RA_FromInfo
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string RA_ToInfo
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// The length is a nullable decimal with no range check, so zero, negative and null values
        /// are all accepted as set.
        /// </summary>
        public decimal? RA_Length
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        public int? RA_SortOrder
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        public decimal? RA_SysData
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        public DateTime? RA_Deleted
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }

        public DateTime? RA_TimeStamp
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }
    }
}
