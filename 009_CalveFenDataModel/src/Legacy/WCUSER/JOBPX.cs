// ReSharper disable All
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// This class has the same shape as JOBPROX with an added JPX_Type string. Its five properties
    /// are stored through DataModelBase under keys equal to their names.
    /// </summary>
    public class JOBPX : DataModelBase
    {
        public System.Guid JPX_PK { get { return GetPropertyValue<System.Guid>("JPX_PK"); } set { SetPropertyValue<System.Guid>(value, "JPX_PK"); } }
        public System.Guid JPX_Job_FK { get { return GetPropertyValue<System.Guid>("JPX_Job_FK"); } set { SetPropertyValue<System.Guid>(value, "JPX_Job_FK"); } }
        /// <summary>
        /// JPX_Participant_REF may be null while JPX_Job_FK cannot. JPX_Type is free text that this
        /// class does not restrict to any set of values or check against the reference.
        /// </summary>
        public System.Nullable<System.Guid> JPX_Participant_REF { get { return GetPropertyValue<System.Nullable<System.Guid>>("JPX_Participant_REF"); } set { SetPropertyValue<System.Nullable<System.Guid>>(value, "JPX_Participant_REF"); } }
        public string JPX_Type { get { return GetPropertyValue<string>("JPX_Type"); } set { SetPropertyValue<string>(value, "JPX_Type"); } }
        public System.Nullable<System.DateTime> JPX_TimeStamp { get { return GetPropertyValue<System.Nullable<System.DateTime>>("JPX_TimeStamp"); } set { SetPropertyValue<System.Nullable<System.DateTime>>(value, "JPX_TimeStamp"); } }


    }
}
