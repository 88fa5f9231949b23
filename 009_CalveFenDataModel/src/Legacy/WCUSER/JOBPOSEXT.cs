// ReSharper disable All
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Each property has no field of its own. Its getter reads through GetPropertyValue and its
    /// setter writes through SetPropertyValue, and both pass the property's own name as the string
    /// key. The value therefore lives wherever DataModelBase keeps it.
    /// </summary>
    public class JOBPOSEXT : DataModelBase
    {
        public System.Guid PE_PK { get { return GetPropertyValue<System.Guid>("PE_PK"); } set { SetPropertyValue<System.Guid>(value, "PE_PK"); } }
        /// <summary>
        /// PE_JobPosition_FK is a non-nullable Guid, so this type cannot hold a missing link.
        /// Renaming it means changing the string key in both accessors as well, or the getter and
        /// setter will no longer match the new name.
        /// </summary>
        public System.Guid PE_JobPosition_FK { get { return GetPropertyValue<System.Guid>("PE_JobPosition_FK"); } set { SetPropertyValue<System.Guid>(value, "PE_JobPosition_FK"); } }
        public string PE_Type { get { return GetPropertyValue<string>("PE_Type"); } set { SetPropertyValue<string>(value, "PE_Type"); } }
        public string PE_Text { get { return GetPropertyValue<string>("PE_Text"); } set { SetPropertyValue<string>(value, "PE_Text"); } }
        /// <summary>
        /// PE_From and PE_To are separate nullable decimals. Nothing here checks that one is below
        /// the other or that both are set together, so either can be null on its own.
        /// </summary>
        public System.Nullable<System.Decimal> PE_From { get { return GetPropertyValue<System.Nullable<System.Decimal>>("PE_From"); } set { SetPropertyValue<System.Nullable<System.Decimal>>(value, "PE_From"); } }
        public System.Nullable<System.Decimal> PE_To { get { return GetPropertyValue<System.Nullable<System.Decimal>>("PE_To"); } set { SetPropertyValue<System.Nullable<System.Decimal>>(value, "PE_To"); } }
        public System.Nullable<System.Int32> PE_SortOrder { get { return GetPropertyValue<System.Nullable<System.Int32>>("PE_SortOrder"); } set { SetPropertyValue<System.Nullable<System.Int32>>(value, "PE_SortOrder"); } }
        public System.Nullable<System.Decimal> PE_SysData { get { return GetPropertyValue<System.Nullable<System.Decimal>>("PE_SysData"); } set { SetPropertyValue<System.Nullable<System.Decimal>>(value, "PE_SysData"); } }
        public System.Nullable<System.DateTime> PE_Deleted { get { return GetPropertyValue<System.Nullable<System.DateTime>>("PE_Deleted"); } set { SetPropertyValue<System.Nullable<System.DateTime>>(value, "PE_Deleted"); } }
        public System.Nullable<System.DateTime> PE_TimeStamp { get { return GetPropertyValue<System.Nullable<System.DateTime>>("PE_TimeStamp"); } set { SetPropertyValue<System.Nullable<System.DateTime>>(value, "PE_TimeStamp"); } }


    }
}
