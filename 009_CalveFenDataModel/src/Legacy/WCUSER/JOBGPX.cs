/*
 * Holds one record of twenty-one typed properties. Each property reads and writes its value
 * through the GetPropertyValue and SetPropertyValue calls inherited from DataModelBase rather than
 * through a field of its own. No property keeps local state, so storage, change handling and any
 * defaults belong entirely to the base class. The type argument given to GetPropertyValue must
 * stay the same as the property's declared type whenever either one is changed.
 */
using System;
using System.Linq.Expressions;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class JOBGPX : DataModelBase
    {
        /// <summary>
        /// The two leading Guids are non-nullable, so unlike the _REF values below they can never
        /// be set to null. Reading one that was never assigned yields whatever the base class
        /// returns for a Guid.
        /// </summary>
        public System.Guid JGPX_PK { get { return GetPropertyValue<System.Guid>(); } set { SetPropertyValue(value); } }
        public System.Guid JGPX_Job_FK { get { return GetPropertyValue<System.Guid>(); } set { SetPropertyValue(value); } }
        public string JGPX_WorkGroup { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string JGPX_WorkProc { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string JGPX_Login { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        /// <summary>
        /// Four optional Guid references. Null is a legal value, so callers must check HasValue
        /// before reading Value.
        /// </summary>
        public System.Nullable<System.Guid> JGPX_WorkGroup_REF { get { return GetPropertyValue<System.Nullable<System.Guid>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.Guid> JGPX_WorkProc_REF { get { return GetPropertyValue<System.Nullable<System.Guid>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.Guid> JGPX_Position_REF { get { return GetPropertyValue<System.Nullable<System.Guid>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.Guid> JGPX_Report_REF { get { return GetPropertyValue<System.Nullable<System.Guid>>(); } set { SetPropertyValue(value); } }
        /// <summary>
        /// The export and message settings are plain strings. This class applies no length, format
        /// or emptiness check and passes null or empty strings to SetPropertyValue as given.
        /// </summary>
        public string JGPX_ExportType { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string JGPX_ExportHost { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string JGPX_ExportFolder { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string JGPX_ExportUser { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string JGPX_ExportPassword { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string JGPX_MessageType { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string JGPX_MessageReceiver { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string JGPX_PlanName { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        /// <summary>
        /// SortOrder, SysData, Deleted and TimeStamp are all nullable. A null JGPX_Deleted
        /// therefore cannot be told apart here from a record that simply carries no deletion date.
        /// </summary>
        public System.Nullable<int> JGPX_SortOrder { get { return GetPropertyValue<System.Nullable<int>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<decimal> JGPX_SysData { get { return GetPropertyValue<System.Nullable<decimal>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.DateTime> JGPX_Deleted { get { return GetPropertyValue<System.Nullable<System.DateTime>>(); } set { SetPropertyValue(value); } }
        public System.Nullable<System.DateTime> JGPX_TimeStamp { get { return GetPropertyValue<System.Nullable<System.DateTime>>(); } set { SetPropertyValue(value); } }
    }
}
