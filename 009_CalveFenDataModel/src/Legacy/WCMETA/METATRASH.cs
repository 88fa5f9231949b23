/*
 * Wraps twelve values of one record in typed properties, each reading through GetPropertyValue<T>
 * and writing through SetPropertyValue<T> of DataModelBase with a key identical to the property
 * name. The class holds no state of its own. The key strings are literals, so renaming a property
 * must be matched in both of its accessors, or the property will address a different key.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class METATRASH : DataModelBase
    {
        public System.Guid T_PK
        {
            get { return GetPropertyValue<System.Guid>("T_PK"); }
            set { SetPropertyValue<System.Guid>(value, "T_PK"); }
        }
        public string T_Type
        {
            get { return GetPropertyValue<string>("T_Type"); }
            set { SetPropertyValue<string>(value, "T_Type"); }
        }
        /// <summary>
        /// T_UndoPoint is a non-nullable DateTime while T_TimeStamp is DateTime?, so only the
        /// timestamp can be cleared to null through its property.
        /// </summary>
        public System.DateTime T_UndoPoint
        {
            get { return GetPropertyValue<System.DateTime>("T_UndoPoint"); }
            set { SetPropertyValue<System.DateTime>(value, "T_UndoPoint"); }
        }
        public string T_User
        {
            get { return GetPropertyValue<string>("T_User"); }
            set { SetPropertyValue<string>(value, "T_User"); }
        }
        public string T_Workstation
        {
            get { return GetPropertyValue<string>("T_Workstation"); }
            set { SetPropertyValue<string>(value, "T_Workstation"); }
        }
        public string T_Memo
        {
            get { return GetPropertyValue<string>("T_Memo"); }
            set { SetPropertyValue<string>(value, "T_Memo"); }
        }
        /// <summary>
        /// Of the three Guid references, T_TableDir_REF and T_Record_REF are non-nullable, and only
        /// T_Reference_REF accepts null.
        /// </summary>
        public System.Guid T_TableDir_REF
        {
            get { return GetPropertyValue<System.Guid>("T_TableDir_REF"); }
            set { SetPropertyValue<System.Guid>(value, "T_TableDir_REF"); }
        }
        public System.Guid T_Record_REF
        {
            get { return GetPropertyValue<System.Guid>("T_Record_REF"); }
            set { SetPropertyValue<System.Guid>(value, "T_Record_REF"); }
        }
        public System.Guid? T_Reference_REF
        {
            get { return GetPropertyValue<System.Guid?>("T_Reference_REF"); }
            set { SetPropertyValue<System.Guid?>(value, "T_Reference_REF"); }
        }
        /// <summary>
        /// T_State and T_Type are plain strings, and their setters check nothing, so any text, null
        /// included, goes straight to the base class.
        /// </summary>
        public string T_State
        {
            get { return GetPropertyValue<string>("T_State"); }
            set { SetPropertyValue<string>(value, "T_State"); }
        }
        public decimal? T_SysData
        {
            get { return GetPropertyValue<decimal?>("T_SysData"); }
            set { SetPropertyValue<decimal?>(value, "T_SysData"); }
        }
        public System.DateTime? T_TimeStamp
        {
            get { return GetPropertyValue<System.DateTime?>("T_TimeStamp"); }
            set { SetPropertyValue<System.DateTime?>(value, "T_TimeStamp"); }
        }
    }
}
