/*
 * Holds one record tying a job to an optional object. It has a key, a type string, a required job
 * reference, a nullable object reference and a nullable timestamp. Each value passes through
 * DataModelBase's helpers instead of a field of its own.
 */
using CalveFen.Data.Model.Abstracts;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class JOBOBJX : DataModelBase
    {
        public System.Guid JOX_PK
        {
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        public string JOX_Type
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public System.Guid JOX_Job_REF
        {
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Nullable, so a record can name a job with no object at all, and null stays distinct from
        /// Guid.Empty.
        /// </summary>
        public Nullable<System.Guid> JOX_Object_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> JOX_TimeStamp
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
    }
}
