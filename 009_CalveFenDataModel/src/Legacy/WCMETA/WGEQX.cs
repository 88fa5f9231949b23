/*
 * Link row holding a Guid key, two Guid foreign keys, a type string and an optional sort order,
 * all kept in the inherited value dictionary.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class WGEQX : DataModelBase
    {
        public Guid WGEQX_PK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Guid.Empty counts as the default and removes the entry, so an unset link reads back as
        /// Guid.Empty.
        /// </summary>
        public Guid WGEQX_WorkGroup_FK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public Guid WGEQX_Equipment_FK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public string WGEQX_Type
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public int? WGEQX_SortOrder
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }
    }
}
