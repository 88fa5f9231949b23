// ReSharper disable All
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// This class uses the same storage pattern as the classes around it: string-keyed calls into
    /// DataModelBase take the place of backing fields.
    /// </summary>
    public class JOBPOSSTAT : DataModelBase
    {
        public System.Guid JPS_PK { get { return GetPropertyValue<System.Guid>("JPS_PK"); } set { SetPropertyValue<System.Guid>(value, "JPS_PK"); } }
        public System.Guid JPS_JobPosition_FK { get { return GetPropertyValue<System.Guid>("JPS_JobPosition_FK"); } set { SetPropertyValue<System.Guid>(value, "JPS_JobPosition_FK"); } }
        /// <summary>
        /// JPS_Status is the only non-nullable Int32 among these classes, so its getter returns an
        /// int and never null. The class gives no names or meaning to the numbers it can hold.
        /// </summary>
        public System.Int32 JPS_Status { get { return GetPropertyValue<System.Int32>("JPS_Status"); } set { SetPropertyValue<System.Int32>(value, "JPS_Status"); } }
        /// <summary>
        /// JPS_Date, JPS_Deleted and JPS_TimeStamp are all nullable DateTime values stored side by
        /// side. Nothing here checks their order against each other.
        /// </summary>
        public System.Nullable<System.DateTime> JPS_Date { get { return GetPropertyValue<System.Nullable<System.DateTime>>("JPS_Date"); } set { SetPropertyValue<System.Nullable<System.DateTime>>(value, "JPS_Date"); } }
        /// <summary>
        /// JPS_Editor and JPS_Memo are plain strings. This class applies no length limit, trimming
        /// or null check to them.
        /// </summary>
        public string JPS_Editor { get { return GetPropertyValue<string>("JPS_Editor"); } set { SetPropertyValue<string>(value, "JPS_Editor"); } }
        public string JPS_Memo { get { return GetPropertyValue<string>("JPS_Memo"); } set { SetPropertyValue<string>(value, "JPS_Memo"); } }
        /// <summary>
        /// JPS_SortOrder is nullable like the other sort orders, so code that sorts these rows has
        /// to place nulls itself.
        /// </summary>
        public System.Nullable<System.Int32> JPS_SortOrder { get { return GetPropertyValue<System.Nullable<System.Int32>>("JPS_SortOrder"); } set { SetPropertyValue<System.Nullable<System.Int32>>(value, "JPS_SortOrder"); } }
        public System.Nullable<System.Decimal> JPS_SysData { get { return GetPropertyValue<System.Nullable<System.Decimal>>("JPS_SysData"); } set { SetPropertyValue<System.Nullable<System.Decimal>>(value, "JPS_SysData"); } }
        public System.Nullable<System.DateTime> JPS_Deleted { get { return GetPropertyValue<System.Nullable<System.DateTime>>("JPS_Deleted"); } set { SetPropertyValue<System.Nullable<System.DateTime>>(value, "JPS_Deleted"); } }
        public System.Nullable<System.DateTime> JPS_TimeStamp { get { return GetPropertyValue<System.Nullable<System.DateTime>>("JPS_TimeStamp"); } set { SetPropertyValue<System.Nullable<System.DateTime>>(value, "JPS_TimeStamp"); } }


    }
}
