/*
 * Row model whose WWX_-prefixed columns cover work group and process names with optional Guid
 * references, export and message settings, a plan name, a sort order, system data and two
 * timestamps. Each column is stored in the inherited dictionary under its property name, so the
 * key prefix differs from the class name, and callers of GetValue must use the "WWX_..." keys.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class WGWPX : DataModelBase
    {
        public Guid WWX_PK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// This column is independent of WWX_WorkGroup_REF; the code keeps the string and the Guid
        /// in separate entries and never relates them.
        /// </summary>
        public string WWX_WorkGroup
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WWX_WorkProc
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WWX_Login
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public Guid? WWX_WorkGroup_REF
        {
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }

        public Guid? WWX_WorkProc_REF
        {
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }

        public string WWX_ExportType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WWX_ExportHost
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WWX_ExportFolder
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WWX_ExportUser
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WWX_ExportPassword
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WWX_MessageType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WWX_MessageReceiver
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WWX_PlanName
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// 0 is stored and null removes the entry, because default(int?) is null; an unset value
        /// reads as null.
        /// </summary>
        public int? WWX_SortOrder
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        public decimal? WWX_SysData
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// A DateTime? entry exists only while it is non-null; SetAllValues may supply a boxed
        /// DateTime, but an object of another type makes this getter throw InvalidCastException.
        /// </summary>
        public DateTime? WWX_Deleted
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }

        public DateTime? WWX_TimeStamp
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }
    }
}
