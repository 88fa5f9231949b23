/*
 * Holds one SECATTR record as typed properties, each a pass-through to the GetPropertyValue and
 * SetPropertyValue members inherited from DataModelBase. The class has no fields, methods or rules
 * linking properties, so they can be set in any order. The two Guid keys are non-nullable, while
 * every other value type is Nullable.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class SECATTR : DataModelBase
    {
        public System.Guid ATTR_PK
        {
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// A non-nullable Guid, so it always holds a value; nothing in this class checks which
        /// record it matches.
        /// </summary>
        public System.Guid ATTR_Section_FK
        {
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        public string ATTR_AttributeID
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Geometry kept as raw text; the setter neither parses nor validates it, so malformed text
        /// is stored as given.
        /// </summary>
        public string ATTR_Shape_WKT
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string ATTR_Description
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Null when no order is set; duplicates and negative values are not rejected here.
        /// </summary>
        public Nullable<int> ATTR_SortOrder
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> ATTR_SysData
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> ATTR_Deleted
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> ATTR_TimeStamp
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
    }
}
