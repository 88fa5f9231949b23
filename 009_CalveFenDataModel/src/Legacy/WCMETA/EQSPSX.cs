/*
 * Joins a sensor record to a standard record with two required Guid keys, qualified by ObjectType
 * and TestType strings. Since nothing here enforces uniqueness, one sensor and standard pair can
 * appear in several instances that differ only by those strings.
 */
using CalveFen.Data.Model.Abstracts;
using System;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class EQSPSX : DataModelBase
    {
        public Guid EPX_PK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }
        public Guid EPX_Sensor_FK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }
        public Guid EPX_Standard_FK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }
        public string EPX_ObjectType { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string EPX_TestType { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        /// <summary>
        /// Active is bool?, so a caller testing it must decide whether null counts as active,
        /// inactive or unknown.
        /// </summary>
        public bool? EPX_Active { get => GetPropertyValue<bool?>(); set => SetPropertyValue(value); }
        public DateTime? EPX_TimeStamp { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
    }
}
