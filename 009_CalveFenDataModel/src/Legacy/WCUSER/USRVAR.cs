/*
 * Holds one USRVAR record as eight typed properties, each stored and fetched through
 * DataModelBase's generic accessors, with no fields of its own.
 */
using CalveFen.Data.Model.Abstracts;
using System;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class USRVAR : DataModelBase
    {
        public Guid VAR_PK
        {
            get { return GetPropertyValue<Guid>(); }
            set { SetPropertyValue<Guid>(value); }
        }
        /// <summary>
        /// Guid? of the same type as USRTPL.TPL_PK, so a row may have no value here, whereas
        /// USRSYMBOL.SYM_Template_FK is non-nullable.
        /// </summary>
        public Guid? VAR_Template_REF
        {
            get { return GetPropertyValue<Guid?>(); }
            set { SetPropertyValue<Guid?>(value); }
        }
        public string VAR_Key
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string VAR_Description
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// Nullable int, so null is a distinct value from 0 when rows are ordered by it.
        /// </summary>
        public int? VAR_SortOrder
        {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue<int?>(value); }
        }
        public decimal? VAR_SysData
        {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue<decimal?>(value); }
        }
        public DateTime? VAR_Deleted
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        public DateTime? VAR_TimeStamp
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        /// <summary>
        /// Empty body; setup is whatever DataModelBase's parameterless constructor does.
        /// </summary>
        public USRVAR()
        {
        }
    }
}
