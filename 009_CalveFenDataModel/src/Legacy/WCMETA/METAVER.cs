/*
 * Maps ten values of one record onto typed properties, each forwarding to DataModelBase through
 * GetPropertyValue<T> or SetPropertyValue<T> with the property's own name as key. No accessor here
 * reads or writes any key but its own, so setting one property leaves the others untouched.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class METAVER : DataModelBase
    {
        public System.Guid VER_PK
        {
            get { return GetPropertyValue<System.Guid>("VER_PK"); }
            set { SetPropertyValue<System.Guid>(value, "VER_PK"); }
        }
        /// <summary>
        /// VER_Version is held as a string, so comparing two values with string methods orders them
        /// by text rather than by number.
        /// </summary>
        public string VER_Version
        {
            get { return GetPropertyValue<string>("VER_Version"); }
            set { SetPropertyValue<string>(value, "VER_Version"); }
        }
        /// <summary>
        /// VER_Date and VER_TimeStamp are separate DateTime? values, and neither setter derives one
        /// from the other.
        /// </summary>
        public System.DateTime? VER_Date
        {
            get { return GetPropertyValue<System.DateTime?>("VER_Date"); }
            set { SetPropertyValue<System.DateTime?>(value, "VER_Date"); }
        }
        public string VER_Type
        {
            get { return GetPropertyValue<string>("VER_Type"); }
            set { SetPropertyValue<string>(value, "VER_Type"); }
        }
        public string VER_Creator
        {
            get { return GetPropertyValue<string>("VER_Creator"); }
            set { SetPropertyValue<string>(value, "VER_Creator"); }
        }
        public int? VER_Update
        {
            get { return GetPropertyValue<int?>("VER_Update"); }
            set { SetPropertyValue<int?>(value, "VER_Update"); }
        }
        public string VER_Memo
        {
            get { return GetPropertyValue<string>("VER_Memo"); }
            set { SetPropertyValue<string>(value, "VER_Memo"); }
        }
        public string VER_Security
        {
            get { return GetPropertyValue<string>("VER_Security"); }
            set { SetPropertyValue<string>(value, "VER_Security"); }
        }
        /// <summary>
        /// VER_GUID is a second Guid beside VER_PK; it is nullable, whereas VER_PK cannot be null.
        /// </summary>
        public System.Guid? VER_GUID
        {
            get { return GetPropertyValue<System.Guid?>("VER_GUID"); }
            set { SetPropertyValue<System.Guid?>(value, "VER_GUID"); }
        }
        public System.DateTime? VER_TimeStamp
        {
            get { return GetPropertyValue<System.DateTime?>("VER_TimeStamp"); }
            set { SetPropertyValue<System.DateTime?>(value, "VER_TimeStamp"); }
        }
    }
}
