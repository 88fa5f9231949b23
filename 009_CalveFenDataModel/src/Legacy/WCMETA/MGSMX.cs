/*
 * Carries one row of five values as typed properties over DataModelBase, each accessor forwarding
 * to GetPropertyValue<T> or SetPropertyValue<T> with its own name as key. The layout matches MGMGX
 * apart from the names of the two middle Guids.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class MGSMX : DataModelBase
    {
        public System.Guid MSX_PK
        {
            get { return GetPropertyValue<System.Guid>("MSX_PK"); }
            set { SetPropertyValue<System.Guid>(value, "MSX_PK"); }
        }
        /// <summary>
        /// Both middle Guid members are non-nullable and cannot be null; MSX_SortOrder is the only
        /// int and may be null.
        /// </summary>
        public System.Guid MSX_MethodGroup_FK
        {
            get { return GetPropertyValue<System.Guid>("MSX_MethodGroup_FK"); }
            set { SetPropertyValue<System.Guid>(value, "MSX_MethodGroup_FK"); }
        }
        public System.Guid MSX_SingleMethod_FK
        {
            get { return GetPropertyValue<System.Guid>("MSX_SingleMethod_FK"); }
            set { SetPropertyValue<System.Guid>(value, "MSX_SingleMethod_FK"); }
        }
        public int? MSX_SortOrder
        {
            get { return GetPropertyValue<int?>("MSX_SortOrder"); }
            set { SetPropertyValue<int?>(value, "MSX_SortOrder"); }
        }
        public System.DateTime? MSX_TimeStamp
        {
            get { return GetPropertyValue<System.DateTime?>("MSX_TimeStamp"); }
            set { SetPropertyValue<System.DateTime?>(value, "MSX_TimeStamp"); }
        }
    }
}
