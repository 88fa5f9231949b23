/*
 * Holds one attribute record as typed properties on a DataModelBase subclass: an identifier, an
 * ATTR_Node_FK Guid, a shape kept as text, a description and bookkeeping fields. Every value is
 * read and written through the inherited accessors.
 */
using System;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class NODATTR : CalveFen.Data.Model.Abstracts.DataModelBase
    {
        public System.Guid ATTR_PK
        {
            get { return GetPropertyValue<System.Guid>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// ATTR_Node_FK is a non-nullable Guid, unlike JV_Job_FK, so an unset value cannot be
        /// represented as null here.
        /// </summary>
        public System.Guid ATTR_Node_FK
        {
            get { return GetPropertyValue<System.Guid>(); }
            set { SetPropertyValue(value); }
        }

        public string ATTR_AttributeID
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// The shape is stored as a plain string. This class does no parsing or geometry checks, so
        /// malformed text is accepted as is.
        /// </summary>
        public string ATTR_Shape_WKT
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public string ATTR_Description
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        public int? ATTR_SortOrder
        {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }

        public decimal? ATTR_SysData
        {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue(value); }
        }

        public System.DateTime? ATTR_Deleted
        {
            get { return GetPropertyValue<System.DateTime?>(); }
            set { SetPropertyValue(value); }
        }

        public System.DateTime? ATTR_TimeStamp
        {
            get { return GetPropertyValue<System.DateTime?>(); }
            set { SetPropertyValue(value); }
        }


    }
}
