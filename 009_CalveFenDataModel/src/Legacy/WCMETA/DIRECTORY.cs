/*
 * Holds the address parts of one record: a non-nullable Guid key, a string for each part, and the
 * SortOrder, SysData, Deleted and TimeStamp values that the other WCMETA models also carry. All
 * values are read and written through the DataModelBase accessors.
 */
using CalveFen.Data.Model.Abstracts;
using System;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class DIRECTORY : DataModelBase
    {
        public Guid DIR_PK { get => GetPropertyValue<Guid>(); set => SetPropertyValue(value); }
        public string DIR_Country { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string DIR_City { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        /// <summary>
        /// ZipCode and Number are strings, so leading zeros and house numbers such as 12a are kept
        /// as entered, with no numeric parsing.
        /// </summary>
        public string DIR_ZipCode { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string DIR_Street { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public string DIR_Number { get => GetPropertyValue<string>(); set => SetPropertyValue(value); }
        public int? DIR_SortOrder { get => GetPropertyValue<int?>(); set => SetPropertyValue(value); }
        public decimal? DIR_SysData { get => GetPropertyValue<decimal?>(); set => SetPropertyValue(value); }
        public DateTime? DIR_Deleted { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
        public DateTime? DIR_TimeStamp { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue(value); }
    }
}
