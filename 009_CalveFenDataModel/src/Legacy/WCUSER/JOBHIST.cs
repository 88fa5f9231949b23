/*
 * Declares a record of eighteen properties, H_PK through H_TimeStamp, whose getters and setters
 * hand every read and write to DataModelBase through GetPropertyValue<T> and SetPropertyValue. The
 * class adds no logic or call-order rules of its own. Its layout follows JOBGPX: a non-nullable
 * Guid pair first, then strings and nullable references, then the same four nullable trailing
 * columns under its own prefix.
 */
using System;
using System.Linq.Expressions;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class JOBHIST : DataModelBase
    {
        public System.Guid H_PK { get { return GetPropertyValue<System.Guid>(); } set { SetPropertyValue(value); } }
        public System.Guid H_Job_FK { get { return GetPropertyValue<System.Guid>(); } set { SetPropertyValue(value); } }
        public string H_TableType { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        /// <summary>
        /// H_Table_REF is nullable and sits beside the H_TableType string. This class does not
        /// enforce that one is set whenever the other is.
        /// </summary>
        public System.Nullable<System.Guid> H_Table_REF { get { return GetPropertyValue<System.Nullable<System.Guid>>(); } set { SetPropertyValue(value); } }
        public string H_Type { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string H_ShortText { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string H_Status { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        /// <summary>
        /// H_EnteringDate and H_ValidThrough are independent nullable dates. Nothing here checks
        /// that the valid-through date falls after the entering date, or that either one is
        /// present.
        /// </summary>
        public System.Nullable<System.DateTime> H_EnteringDate { get { return GetPropertyValue<System.Nullable<System.DateTime>>(); } set { SetPropertyValue(value); } }
        public string H_PersonEntering { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string H_Concerning { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string H_Responsible { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.Guid> H_Contact_REF { get { return GetPropertyValue<System.Nullable<System.Guid>>(); } set { SetPropertyValue(value); } }
        public string H_Memo { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.DateTime> H_ValidThrough { get { return GetPropertyValue<System.Nullable<System.DateTime>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<int> H_SortOrder { get { return GetPropertyValue<System.Nullable<int>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<decimal> H_SysData { get { return GetPropertyValue<System.Nullable<decimal>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.DateTime> H_Deleted { get { return GetPropertyValue<System.Nullable<System.DateTime>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.DateTime> H_TimeStamp { get { return GetPropertyValue<System.Nullable<System.DateTime>>(); } set { SetPropertyValue(value); } }
    }
}
