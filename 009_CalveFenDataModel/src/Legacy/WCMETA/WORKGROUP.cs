/*
 * Work-group row model with identity columns, descriptive text, two counts, optional equipment and
 * operator references, export and message settings, a plan name, a sort order, system data and
 * timestamps. Every column sits in the inherited value dictionary keyed by its property name, so a
 * property and a GetValue call with the same name share one entry. Setting any column to its
 * type's default deletes that entry, and GetAllValues lists only the columns that hold non-default
 * values.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class WORKGROUP : DataModelBase
    {
        /// <summary>
        /// Assigning Guid.Empty removes the entry, and reading it afterwards still gives
        /// Guid.Empty.
        /// </summary>
        public Guid WG_PK
        {
            get => GetPropertyValue<Guid>();
            set => SetPropertyValue(value);
        }

        public string WG_Key
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WG_Type
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WG_Number
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// The property name is the dictionary key exactly as spelled, so GetValue and SetValue
        /// must use "WG_Responsibe".
        /// </summary>
        public string WG_Responsibe
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WG_Description
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Nothing here ties this count to WG_Operator_REF or to any collection; it is stored as
        /// given, with 0 kept and null removing the entry.
        /// </summary>
        public int? WG_NoOfOperators
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        public int? WG_NoOfEquipments
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        public Guid? WG_Equipment_REF
        {
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }

        public Guid? WG_Operator_REF
        {
            get => GetPropertyValue<Guid?>();
            set => SetPropertyValue(value);
        }

        public string WG_ExportType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WG_ExportHost
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WG_ExportFolder
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WG_ExportUser
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WG_ExportPassword
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WG_MessageType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WG_MessageReceiver
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string WG_PlanName
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public int? WG_SortOrder
        {
            get => GetPropertyValue<int?>();
            set => SetPropertyValue(value);
        }

        /// <summary>
        /// Values pass through SetPropertyValue&lt;decimal?&gt;, and assigning a value equal to the
        /// current one returns early without touching the dictionary.
        /// </summary>
        public decimal? WG_SysData
        {
            get => GetPropertyValue<decimal?>();
            set => SetPropertyValue(value);
        }

        public DateTime? WG_Deleted
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }

        public DateTime? WG_TimeStamp
        {
            get => GetPropertyValue<DateTime?>();
            set => SetPropertyValue(value);
        }
    }
}
