/*
 * Holds one attribute record for a job position key: a type, free text, an optional quantity with
 * its unit, a sort order, a system value and two nullable dates. Like the other DataModelBase
 * models it has no fields or logic of its own, and each property passes its value through the base
 * class helpers.
 */
using CalveFen.Data.Model.Abstracts;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class JOBPOSATTR : DataModelBase
    {
        public System.Guid PA_PK
        {
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// A non-nullable Guid, the same type as JOBPOS.POS_PK. Every attribute record therefore
        /// carries some key value here and cannot express a missing parent with null.
        /// </summary>
        public System.Guid PA_JobPosition_FK
        {
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        public string PA_Type
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string PA_Text
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Null is distinct from 0, and PA_Unit is a separate string. This class does not check
        /// that a unit accompanies a quantity or the other way round.
        /// </summary>
        public Nullable<decimal> PA_Quantity
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public string PA_Unit
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<int> PA_SortOrder
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> PA_SysData
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> PA_Deleted
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> PA_TimeStamp
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
    }
}
