/*
 * Defines a row model whose sixteen properties keep no fields of their own. Each getter and setter
 * passes the property's own name, produced by nameof, to the inherited GetPropertyValue or
 * SetPropertyValue method, together with the property's type as the generic argument. All reads
 * and writes therefore go through the base class under a string key, and every assignment reaches
 * SetPropertyValue. H_PK and H_Section_FK are plain Guid values, while the other Guid, date and
 * number properties are nullable, so those can carry no value.
 */
namespace CalveFen.Data.Model.Legacy.WCUSER
{
    using System;
    using Abstracts;

    /// <summary>
    /// Class representing the DataModel for the table SECHIST.
    /// </summary>
    public class SECHIST : DataModelBase
    {
        #region Local Members
        /// <summary>
        /// H_PK Coloumn.
        /// </summary>
        public Guid H_PK
        {
            get
            {
                // nameof turns into the literal "H_PK" at compile time, so the key follows the
                // property through a rename. Any lookup by the old column name elsewhere would
                // then no longer meet it.
                return GetPropertyValue<Guid>(nameof (this.H_PK));
            }
            set
            {
                // The setter uses the same key and the same type argument as the getter, so both
                // accessors address one entry. Changing either one alone would split them.
                SetPropertyValue<Guid>(value, nameof (this.H_PK));
            }
        }

        /// <summary>
        /// H_Section_FK Coloumn.
        /// </summary>
        public Guid H_Section_FK
        {
            get
            {
                // The type argument is non-nullable Guid, so this property can never return null,
                // unlike the nullable H_Contact_REF further down.
                return GetPropertyValue<Guid>(nameof (this.H_Section_FK));
            }
            set
            {
                SetPropertyValue<Guid>(value, nameof (this.H_Section_FK));
            }
        }

        /// <summary>
        /// H_Type Coloumn.
        /// </summary>
        public string H_Type
        {
            get
            {
                return GetPropertyValue<string>(nameof (this.H_Type));
            }
            set
            {
                // String columns need no nullable wrapper, because string is a reference type and
                // null passes through it as is.
                SetPropertyValue<string>(value, nameof (this.H_Type));
            }
        }

        /// <summary>
        /// H_ShortText Coloumn.
        /// </summary>
        public string H_ShortText
        {
            get
            {
                return GetPropertyValue<string>(nameof (this.H_ShortText));
            }
            set
            {
                SetPropertyValue<string>(value, nameof (this.H_ShortText));
            }
        }

        /// <summary>
        /// H_Status Coloumn.
        /// </summary>
        public string H_Status
        {
            get
            {
                return GetPropertyValue<string>(nameof (this.H_Status));
            }
            set
            {
                SetPropertyValue<string>(value, nameof (this.H_Status));
            }
        }

        /// <summary>
        /// H_EnteringDate Coloumn.
        /// </summary>
        public DateTime? H_EnteringDate
        {
            get
            {
                // The nullable DateTime? type argument lets the entering date be absent instead of
                // forcing a DateTime value.
                return GetPropertyValue<DateTime?>(nameof (this.H_EnteringDate));
            }
            set
            {
                // A null assigned here is passed unchanged to SetPropertyValue. It is not replaced
                // by a default date.
                SetPropertyValue<DateTime?>(value, nameof (this.H_EnteringDate));
            }
        }

        /// <summary>
        /// H_PersonEntering Coloumn.
        /// </summary>
        public string H_PersonEntering
        {
            get
            {
                return GetPropertyValue<string>(nameof (this.H_PersonEntering));
            }
            set
            {
                SetPropertyValue<string>(value, nameof (this.H_PersonEntering));
            }
        }

        /// <summary>
        /// H_Concerning Coloumn.
        /// </summary>
        public string H_Concerning
        {
            get
            {
                return GetPropertyValue<string>(nameof (this.H_Concerning));
            }
            set
            {
                SetPropertyValue<string>(value, nameof (this.H_Concerning));
            }
        }

        /// <summary>
        /// H_Responsible Coloumn.
        /// </summary>
        public string H_Responsible
        {
            get
            {
                return GetPropertyValue<string>(nameof (this.H_Responsible));
            }
            set
            {
                SetPropertyValue<string>(value, nameof (this.H_Responsible));
            }
        }

        /// <summary>
        /// H_Contact_REF Coloumn.
        /// </summary>
        public Guid? H_Contact_REF
        {
            get
            {
                // This Guid reference is nullable, unlike H_PK and H_Section_FK, so a row can
                // exist with no value in this column.
                return GetPropertyValue<Guid?>(nameof (this.H_Contact_REF));
            }
            set
            {
                SetPropertyValue<Guid?>(value, nameof (this.H_Contact_REF));
            }
        }

        /// <summary>
        /// H_Memo Coloumn.
        /// </summary>
        public string H_Memo
        {
            get
            {
                return GetPropertyValue<string>(nameof (this.H_Memo));
            }
            set
            {
                SetPropertyValue<string>(value, nameof (this.H_Memo));
            }
        }

        /// <summary>
        /// H_ValidThrough Coloumn.
        /// </summary>
        public DateTime? H_ValidThrough
        {
            get
            {
                // Nullable like the other date properties, so an unset value reaches callers as
                // null and not as DateTime.MinValue.
                return GetPropertyValue<DateTime?>(nameof (this.H_ValidThrough));
            }
            set
            {
                SetPropertyValue<DateTime?>(value, nameof (this.H_ValidThrough));
            }
        }

        /// <summary>
        /// H_SortOrder Coloumn.
        /// </summary>
        public int? H_SortOrder
        {
            get
            {
                // Nullable int, so callers that order by this value must handle rows where it is
                // null.
                return GetPropertyValue<int?>(nameof (this.H_SortOrder));
            }
            set
            {
                SetPropertyValue<int?>(value, nameof (this.H_SortOrder));
            }
        }

        /// <summary>
        /// H_SysData Coloumn.
        /// </summary>
        public decimal? H_SysData
        {
            get
            {
                // The decimal type argument must stay in step with the property type. Reading the
                // same key as another numeric type would ask the base class for a different type.
                return GetPropertyValue<decimal?>(nameof (this.H_SysData));
            }
            set
            {
                SetPropertyValue<decimal?>(value, nameof (this.H_SysData));
            }
        }

        /// <summary>
        /// H_Deleted Coloumn.
        /// </summary>
        public DateTime? H_Deleted
        {
            get
            {
                // Nullable DateTime? like H_EnteringDate, so null and a set date are the two
                // states this property can report.
                return GetPropertyValue<DateTime?>(nameof (this.H_Deleted));
            }
            set
            {
                SetPropertyValue<DateTime?>(value, nameof (this.H_Deleted));
            }
        }

        /// <summary>
        /// H_TimeStamp Coloumn.
        /// </summary>
        public DateTime? H_TimeStamp
        {
            get
            {
                return GetPropertyValue<DateTime?>(nameof (this.H_TimeStamp));
            }
            set
            {
                // The last setter follows the same pattern as the rest: property name as key,
                // declared type as generic argument.
                SetPropertyValue<DateTime?>(value, nameof (this.H_TimeStamp));
            }
        }
        #endregion
    }
}
