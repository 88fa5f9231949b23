/*
 * Link row holding a Guid key, two Guid foreign keys, a type string, an optional sort order and
 * optional system data, all kept in the inherited value dictionary.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class WGOPX : DataModelBase
    {
        public Guid WGOPX_PK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Assigning Guid.Empty removes the entry, and reading it then gives Guid.Empty.
        /// </summary>
        public Guid WGOPX_WorkGroup_FK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public Guid WGOPX_Operator_FK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public string WGOPX_Type
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public int? WGOPX_SortOrder
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// 0m is stored as a value; only null clears the entry, because default(decimal?) is null.
        /// </summary>
        public decimal? WGOPX_SysData
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }
    }
}
