/*
 * Work-process row model holding a Guid key, a text key, a number, a description, a template
 * reference, a sort order, system data, timestamps and a color, each stored in the inherited value
 * dictionary under its property name.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class WORKPROC : DataModelBase
    {
        public Guid WP_PK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public string WP_Key
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// The getter unboxes the stored object as long?, so a value placed by SetAllValues, or by
        /// SetValue as a boxed int rather than a long, makes reading throw InvalidCastException.
        /// </summary>
        public long? WP_Number
        {
            get => GetPropertyValue<long?>();
            set => SetPropertyValue(value);
        }

        public string WP_Description
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public Guid? WP_Template_REF
        {
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }

        public int? WP_SortOrder
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        public decimal? WP_SysData
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        public DateTime? WP_Deleted
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }

        public DateTime? WP_TimeStamp
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// 0 is stored; only null removes the entry.
        /// </summary>
        public int? WP_Color
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }
    }
}
