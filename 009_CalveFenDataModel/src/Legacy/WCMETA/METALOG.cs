/*
 * Holds one log row as typed properties stored through DataModelBase, with each getter calling
 * GetPropertyValue<T>() and each setter SetPropertyValue(value) and no checks in between. An entry
 * is tied to a database, a table directory, a record and a further reference by nullable Guids,
 * and carries text, counters and bookkeeping columns in the same form as METAIDX.
 */
namespace CalveFen.Data.Model.Legacy.WCMETA
{
    using System;
    using CalveFen.Data.Model.Abstracts;
    using CalveFen.Data.Model;
    public class METALOG: DataModelBase
    {
        /// <summary>
        /// L_PK is the only non-nullable column; every other value column here can be null.
        /// </summary>
        public System.Guid L_PK {
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// The four reference Guids are nullable and set separately, so an entry may point at any
        /// mix of them, and nothing here checks that they agree.
        /// </summary>
        public System.Nullable<System.Guid> L_Database_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.Guid> L_TableDir_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.Guid> L_Record_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.Guid> L_Reference_REF {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// L_Key, L_Type and L_Status are free strings, so no fixed set of values is enforced in
        /// this class.
        /// </summary>
        public string L_Key {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string L_Type {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string L_Status {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// L_DateTime is stored as given; the accessors do not stamp it.
        /// </summary>
        public System.Nullable<System.DateTime> L_DateTime {
            get => GetPropertyValue<System.Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public string L_User {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string L_Workstation {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string L_Appendix {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string L_Version {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// L_GUID is a nullable Guid separate from the key L_PK, so the two may differ and neither
        /// is derived from the other.
        /// </summary>
        public System.Nullable<System.Guid> L_GUID {
            get => GetPropertyValue<System.Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// L_Count, L_Start, L_Max and L_Step are nullable ints with no relation enforced here, so
        /// for example L_Start = 10 with L_Max = 5 is stored as given.
        /// </summary>
        public System.Nullable<int> L_Count {
            get => GetPropertyValue<System.Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<int> L_Start {
            get => GetPropertyValue<System.Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<int> L_Max {
            get => GetPropertyValue<System.Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<int> L_Step {
            get => GetPropertyValue<System.Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public string L_Result {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string L_Memo {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<int> L_SortOrder {
            get => GetPropertyValue<System.Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<decimal> L_SysData {
            get => GetPropertyValue<System.Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// L_Deleted and L_TimeStamp are nullable DateTimes that change only when a caller sets
        /// them.
        /// </summary>
        public System.Nullable<System.DateTime> L_Deleted {
            get => GetPropertyValue<System.Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public System.Nullable<System.DateTime> L_TimeStamp {
            get => GetPropertyValue<System.Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        
        /// <summary>
        /// The constructor only calls the base constructor, leaving every column as DataModelBase
        /// first returns it.
        /// </summary>
        public METALOG() : base() {  }
    }
}
