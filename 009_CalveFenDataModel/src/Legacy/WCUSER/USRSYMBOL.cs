/*
 * Holds one USRSYMBOL record as fourteen typed properties whose values are stored and fetched
 * through DataModelBase's generic accessors rather than local fields. It carries an icon both as a
 * text id and as raw bytes, plus a column and value pair kept as plain strings, and it checks none
 * of them.
 */
using CalveFen.Data.Model.Abstracts;
using System;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class USRSYMBOL : DataModelBase
    {
        public Guid SYM_PK
        {
            get { return GetPropertyValue<Guid>(); }
            set { SetPropertyValue<Guid>(value); }
        }
        /// <summary>
        /// Non-nullable Guid, so it always holds some value, unlike USRVAR.VAR_Template_REF; its
        /// type matches USRTPL.TPL_PK.
        /// </summary>
        public Guid SYM_Template_FK
        {
            get { return GetPropertyValue<Guid>(); }
            set { SetPropertyValue<Guid>(value); }
        }
        public string SYM_Key
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string SYM_Type
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string SYM_Icon_ID
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// Byte array stored next to the string SYM_Icon_ID; nothing here keeps the two in
        /// agreement or requires either to be set.
        /// </summary>
        public byte[] SYM_Icon_Image
        {
            get { return GetPropertyValue<byte[]>(); }
            set { SetPropertyValue<byte[]>(value); }
        }
        /// <summary>
        /// int? rather than int, so null differs from 0; no range check or unpacking of the number
        /// happens here.
        /// </summary>
        public int? SYM_Color
        {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue<int?>(value); }
        }
        /// <summary>
        /// SYM_Bound_Column and SYM_Bound_Value are both plain strings, with no check that the
        /// column exists or that the value fits it.
        /// </summary>
        public string SYM_Bound_Column
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string SYM_Bound_Value
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string SYM_ObsCode_Value
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public int? SYM_SortOrder
        {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue<int?>(value); }
        }
        public decimal? SYM_SysData
        {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue<decimal?>(value); }
        }
        public DateTime? SYM_Deleted
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        public DateTime? SYM_TimeStamp
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        public USRSYMBOL()
        {
        }
    }
}
