// ReSharper disable All
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Every property goes through GetPropertyValue and SetPropertyValue with a key string equal to
    /// its own name, as in the other classes here. The type argument must stay the same in the
    /// getter and the setter of each property, and the key must stay identical in both.
    /// </summary>
    public class JOBPOSMM : DataModelBase
    {
        public System.Guid OMM_PK { get { return GetPropertyValue<System.Guid>("OMM_PK"); } set { SetPropertyValue<System.Guid>(value, "OMM_PK"); } }
        /// <summary>
        /// OMM_JobPos_FK is spelled differently from PE_JobPosition_FK and JPS_JobPosition_FK. The
        /// base helpers see only the key string, so renaming this property for consistency also
        /// means editing the key in both of its accessors.
        /// </summary>
        public System.Guid OMM_JobPos_FK { get { return GetPropertyValue<System.Guid>("OMM_JobPos_FK"); } set { SetPropertyValue<System.Guid>(value, "OMM_JobPos_FK"); } }
        public string OMM_Type { get { return GetPropertyValue<string>("OMM_Type"); } set { SetPropertyValue<string>(value, "OMM_Type"); } }
        public string OMM_Key { get { return GetPropertyValue<string>("OMM_Key"); } set { SetPropertyValue<string>(value, "OMM_Key"); } }
        /// <summary>
        /// OMM_FileNo and OMM_HostDir_REF are nullable, and OMM_FilePath, OMM_FileName and
        /// OMM_FileType are strings that may also be null. No property ties them together, so a row
        /// can carry a file number without a path, or a path without a number.
        /// </summary>
        public System.Nullable<System.Int32> OMM_FileNo { get { return GetPropertyValue<System.Nullable<System.Int32>>("OMM_FileNo"); } set { SetPropertyValue<System.Nullable<System.Int32>>(value, "OMM_FileNo"); } }
        public System.Nullable<System.Guid> OMM_HostDir_REF { get { return GetPropertyValue<System.Nullable<System.Guid>>("OMM_HostDir_REF"); } set { SetPropertyValue<System.Nullable<System.Guid>>(value, "OMM_HostDir_REF"); } }
        public string OMM_FilePath { get { return GetPropertyValue<string>("OMM_FilePath"); } set { SetPropertyValue<string>(value, "OMM_FilePath"); } }
        public string OMM_FileName { get { return GetPropertyValue<string>("OMM_FileName"); } set { SetPropertyValue<string>(value, "OMM_FileName"); } }
        public string OMM_FileType { get { return GetPropertyValue<string>("OMM_FileType"); } set { SetPropertyValue<string>(value, "OMM_FileType"); } }
        public System.Nullable<System.DateTime> OMM_CreationDate { get { return GetPropertyValue<System.Nullable<System.DateTime>>("OMM_CreationDate"); } set { SetPropertyValue<System.Nullable<System.DateTime>>(value, "OMM_CreationDate"); } }
        public string OMM_TargetDisk { get { return GetPropertyValue<string>("OMM_TargetDisk"); } set { SetPropertyValue<string>(value, "OMM_TargetDisk"); } }
        public string OMM_TargetName { get { return GetPropertyValue<string>("OMM_TargetName"); } set { SetPropertyValue<string>(value, "OMM_TargetName"); } }
        /// <summary>
        /// OMM_ID is a string kept apart from the Guid key OMM_PK. This class neither relates the
        /// two nor checks one against the other.
        /// </summary>
        public string OMM_ID { get { return GetPropertyValue<string>("OMM_ID"); } set { SetPropertyValue<string>(value, "OMM_ID"); } }
        /// <summary>
        /// OMM_SortOrder is a nullable int, so code that orders these rows has to decide where null
        /// values go.
        /// </summary>
        public System.Nullable<System.Int32> OMM_SortOrder { get { return GetPropertyValue<System.Nullable<System.Int32>>("OMM_SortOrder"); } set { SetPropertyValue<System.Nullable<System.Int32>>(value, "OMM_SortOrder"); } }
        public System.Nullable<System.Decimal> OMM_SysData { get { return GetPropertyValue<System.Nullable<System.Decimal>>("OMM_SysData"); } set { SetPropertyValue<System.Nullable<System.Decimal>>(value, "OMM_SysData"); } }
        public System.Nullable<System.DateTime> OMM_Deleted { get { return GetPropertyValue<System.Nullable<System.DateTime>>("OMM_Deleted"); } set { SetPropertyValue<System.Nullable<System.DateTime>>(value, "OMM_Deleted"); } }
        public System.Nullable<System.DateTime> OMM_TimeStamp { get { return GetPropertyValue<System.Nullable<System.DateTime>>("OMM_TimeStamp"); } set { SetPropertyValue<System.Nullable<System.DateTime>>(value, "OMM_TimeStamp"); } }


    }
}
