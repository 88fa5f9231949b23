/*
 * Gives typed access to one record by passing each of its eight properties through DataModelBase.
 * Getters call GetPropertyValue<T> and setters call SetPropertyValue<T>, each with a key string
 * equal to the property name and T equal to the property type. No fields are declared here, so
 * every value goes through the base class.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class METAOBJ : DataModelBase
    {
        /// <summary>
        /// Guid is a value type, so this property can never hand back null, unlike OBJ_SysData or
        /// OBJ_Deleted.
        /// </summary>
        public System.Guid OBJ_PK
        {
            get { return GetPropertyValue<System.Guid>("OBJ_PK"); }
            set { SetPropertyValue<System.Guid>(value, "OBJ_PK"); }
        }
        public System.Guid OBJ_ProjDir_REF
        {
            get { return GetPropertyValue<System.Guid>("OBJ_ProjDir_REF"); }
            set { SetPropertyValue<System.Guid>(value, "OBJ_ProjDir_REF"); }
        }
        public string OBJ_Key
        {
            get { return GetPropertyValue<string>("OBJ_Key"); }
            set { SetPropertyValue<string>(value, "OBJ_Key"); }
        }
        /// <summary>
        /// OBJ_Foreign_REF is a string, not a Guid like OBJ_ProjDir_REF, so any text, including
        /// null, may be stored.
        /// </summary>
        public string OBJ_Foreign_REF
        {
            get { return GetPropertyValue<string>("OBJ_Foreign_REF"); }
            set { SetPropertyValue<string>(value, "OBJ_Foreign_REF"); }
        }
        public int? OBJ_SortOrder
        {
            get { return GetPropertyValue<int?>("OBJ_SortOrder"); }
            set { SetPropertyValue<int?>(value, "OBJ_SortOrder"); }
        }
        public decimal? OBJ_SysData
        {
            get { return GetPropertyValue<decimal?>("OBJ_SysData"); }
            set { SetPropertyValue<decimal?>(value, "OBJ_SysData"); }
        }
        public System.DateTime? OBJ_Deleted
        {
            get { return GetPropertyValue<System.DateTime?>("OBJ_Deleted"); }
            set { SetPropertyValue<System.DateTime?>(value, "OBJ_Deleted"); }
        }
        public System.DateTime? OBJ_TimeStamp
        {
            get { return GetPropertyValue<System.DateTime?>("OBJ_TimeStamp"); }
            set { SetPropertyValue<System.DateTime?>(value, "OBJ_TimeStamp"); }
        }
    }
}
