/*
 * Holds one PROJHIST record as typed properties. Every getter and setter passes straight through
 * to GetPropertyValue and SetPropertyValue, which it inherits from DataModelBase, so storage and
 * change handling live in the base class. The class has no fields, constructors, methods or rules
 * linking one property to another, so the properties can be set in any order. Each getter's type
 * argument repeats the property's declared type, so changing one without the other changes what
 * the getter asks for.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class PROJHIST : DataModelBase
    {
        /// <summary>
        /// A non-nullable Guid, unlike the nullable _REF properties, so it always holds some Guid
        /// and cannot show absence with null.
        /// </summary>
        public System.Guid H_PK
        {
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Also a non-nullable Guid, the same type as PROJECT.PRJ_PK. Nothing in this class checks
        /// the value against any PROJECT row.
        /// </summary>
        public System.Guid H_Project_FK
        {
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// A nullable Guid, so null is a valid state here, unlike the _PK and _FK properties above.
        /// </summary>
        public Nullable<System.Guid> H_TechAsst_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public string H_Type
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string H_ShortText
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string H_Status
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// A nullable DateTime, so null means no date is stored. The same holds for H_ValidThrough,
        /// H_Deleted and H_TimeStamp.
        /// </summary>
        public Nullable<System.DateTime> H_EnteringDate
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public string H_PersonEntering
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string H_Concerning
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string H_Responsible
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> H_Contact_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public string H_Memo
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> H_ValidThrough
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Null when no value is set; nothing here limits the integer's range or stops duplicate
        /// values across records.
        /// </summary>
        public Nullable<int> H_SortOrder
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Held as a nullable decimal rather than an integer, so fractional values are kept
        /// exactly.
        /// </summary>
        public Nullable<decimal> H_SysData
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> H_Deleted
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> H_TimeStamp
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
    }
}
