// ReSharper disable All
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// This class holds four keyed values, each read and written by name through the DataModelBase
    /// helpers: two required Guids, one nullable Guid and one nullable DateTime.
    /// </summary>
    public class JOBPROX : DataModelBase
    {
        public System.Guid JPPX_PK { get { return GetPropertyValue<System.Guid>("JPPX_PK"); } set { SetPropertyValue<System.Guid>(value, "JPPX_PK"); } }
        public System.Guid JPPX_Job_FK { get { return GetPropertyValue<System.Guid>("JPPX_Job_FK"); } set { SetPropertyValue<System.Guid>(value, "JPPX_Job_FK"); } }
        /// <summary>
        /// JPPX_Property_REF is nullable while JPPX_Job_FK is not. A row can therefore point to a
        /// job while its JPPX_Property_REF is left null.
        /// </summary>
        public System.Nullable<System.Guid> JPPX_Property_REF { get { return GetPropertyValue<System.Nullable<System.Guid>>("JPPX_Property_REF"); } set { SetPropertyValue<System.Nullable<System.Guid>>(value, "JPPX_Property_REF"); } }
        public System.Nullable<System.DateTime> JPPX_TimeStamp { get { return GetPropertyValue<System.Nullable<System.DateTime>>("JPPX_TimeStamp"); } set { SetPropertyValue<System.Nullable<System.DateTime>>(value, "JPPX_TimeStamp"); } }


    }
}
