/*
 * Row model whose thirteen typed columns are all stored in the inherited dictionary under their
 * property names, so GetValue("TP_PK") and the TP_PK property read the same entry. An entry exists
 * only while its property holds a non-default value, so GetAllValues lists only the columns that
 * are set.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class TOFP : DataModelBase
    {
        public Guid TP_PK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public int? TP_FirstTerm
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// This column is non-nullable, so assigning 0m removes the entry and an unset value reads
        /// as 0m; the stored data cannot tell zero apart from never set.
        /// </summary>
        public decimal TP_FirstDiscount
        {
            get => GetPropertyValue<decimal>();
            set => SetPropertyValue(value);
        }

        public string TP_FirstText
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string TP_FirstDays
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public int? TP_2ndTerm
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Unlike TP_FirstDiscount, 0m is kept here because the default of decimal? is null, and
        /// only null removes the entry.
        /// </summary>
        public decimal? TP_2ndDiscount
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        public string TP_2ndText
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string TP_2ndDays
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public int? TP_SortOrder
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        public decimal? TP_SysData
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        public DateTime? TP_Deleted
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }

        public DateTime? TP_TimeStamp
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }
    }
}
