/*
 * Describes one sensor, tied by a required Guid foreign key to an equipment record, with integer
 * codes, pressure limits and precision held as nullable numbers. Every value passes through the
 * DataModelBase accessors, and this class adds no checks of its own. Nothing here keeps
 * MinPressure at or below MaxPressure, and either one can be null.
 */
using CalveFen.Data.Model.Abstracts;
using System;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class EQSENS : DataModelBase
    {
        public Guid ES_PK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }
        public Guid ES_Equipment_FK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }
        public string ES_Key { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string ES_Type { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string ES_Description { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        /// <summary>
        /// Sensor and Range are int? codes whose meaning this class does not define, so they are
        /// stored exactly as given.
        /// </summary>
        public int? ES_Sensor { get => GetPropertyValue<int?>(); set => SetPropertyValue(value); }
        public int? ES_Range { get => GetPropertyValue<int?>(); set => SetPropertyValue(value); }
        public decimal? ES_MaxPressure { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public decimal? ES_MinPressure { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public decimal? ES_Precision { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        /// <summary>
        /// Both immersion flags are bool?, so null is a third state separate from false.
        /// </summary>
        public bool? ES_Immerse { get => GetPropertyValue<bool?>(); set => SetPropertyValue(value); }
        public bool? ES_ManholeImmerse { get => GetPropertyValue<bool?>(); set => SetPropertyValue(value); }
        public string ES_Memo { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public int? ES_SortOrder { get => GetPropertyValue<int?>(); set => SetPropertyValue(value); }
        public decimal? ES_SysData { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public DateTime? ES_Deleted { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
        public DateTime? ES_TimeStamp { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
    }
}
