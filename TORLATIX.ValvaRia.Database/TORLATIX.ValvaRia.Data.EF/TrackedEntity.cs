using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// Base of the generated entities: a scalar property setter that reports the change to the
    /// context only when the value differs.
    /// </summary>
    [Serializable]
    public abstract class TrackedEntity : EntityObject
    {
        protected void SetValue<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            ReportPropertyChanging(propertyName);
            field = value;
            ReportPropertyChanged(propertyName);
        }
    }
}
