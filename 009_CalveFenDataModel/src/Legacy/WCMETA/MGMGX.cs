/*
 * Carries one row of five values in typed properties backed by DataModelBase, read with
 * GetPropertyValue<T> and written with SetPropertyValue<T> under keys equal to the property names.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class MGMGX : DataModelBase
    {
        public System.Guid MMX_PK
        {
            get { return GetPropertyValue<System.Guid>("MMX_PK"); }
            set { SetPropertyValue<System.Guid>(value, "MMX_PK"); }
        }
        /// <summary>
        /// MMX_Parent_FK and MMX_Child_FK are both non-nullable Guids, so neither can be null, and
        /// nothing here stops them from holding the same value.
        /// </summary>
        public System.Guid MMX_Parent_FK
        {
            get { return GetPropertyValue<System.Guid>("MMX_Parent_FK"); }
            set { SetPropertyValue<System.Guid>(value, "MMX_Parent_FK"); }
        }
        public System.Guid MMX_Child_FK
        {
            get { return GetPropertyValue<System.Guid>("MMX_Child_FK"); }
            set { SetPropertyValue<System.Guid>(value, "MMX_Child_FK"); }
        }
        public int? MMX_SortOrder
        {
            get { return GetPropertyValue<int?>("MMX_SortOrder"); }
            set { SetPropertyValue<int?>(value, "MMX_SortOrder"); }
        }
        public System.DateTime? MMX_TimeStamp
        {
            get { return GetPropertyValue<System.DateTime?>("MMX_TimeStamp"); }
            set { SetPropertyValue<System.DateTime?>(value, "MMX_TimeStamp"); }
        }
    }
}
