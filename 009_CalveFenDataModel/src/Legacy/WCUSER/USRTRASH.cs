/*
 * Holds one USRTRASH record as twelve typed properties, read and written through DataModelBase's
 * generic accessors. Unlike its sibling classes it has no Deleted or SortOrder property, and it
 * makes T_UndoPoint and T_Record_REF non-nullable, so those two always carry a value.
 */
using CalveFen.Data.Model.Abstracts;
using System;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class USRTRASH : DataModelBase
    {
        public Guid T_PK
        {
            get { return GetPropertyValue<Guid>(); }
            set { SetPropertyValue<Guid>(value); }
        }
        public string T_Type
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// Non-nullable DateTime, so it cannot be cleared to null the way T_TimeStamp can.
        /// </summary>
        public DateTime T_UndoPoint
        {
            get { return GetPropertyValue<DateTime>(); }
            set { SetPropertyValue<DateTime>(value); }
        }
        public string T_User
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string T_Workstation
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string T_Memo
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public Guid? T_TableDir_REF
        {
            get { return GetPropertyValue<Guid?>(); }
            set { SetPropertyValue<Guid?>(value); }
        }
        /// <summary>
        /// Non-nullable Guid, while T_TableDir_REF and T_Reference_REF around it are Guid? and may
        /// be null.
        /// </summary>
        public Guid T_Record_REF
        {
            get { return GetPropertyValue<Guid>(); }
            set { SetPropertyValue<Guid>(value); }
        }
        public Guid? T_Reference_REF
        {
            get { return GetPropertyValue<Guid?>(); }
            set { SetPropertyValue<Guid?>(value); }
        }
        /// <summary>
        /// T_State and T_Type are free strings with no allowed values enforced here.
        /// </summary>
        public string T_State
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public decimal? T_SysData
        {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue<decimal?>(value); }
        }
        public DateTime? T_TimeStamp
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        /// <summary>
        /// Empty constructor; any setup comes from the base class constructor called implicitly.
        /// </summary>
        public USRTRASH()
        {
        }
    }
}
