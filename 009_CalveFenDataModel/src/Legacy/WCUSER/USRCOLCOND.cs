using System;
using System.Data.Common;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// One condition row attached to an extended setting. Properties are stored in the base record
    /// by name.
    /// </summary>
    public class USRCOLCOND : DataModelBase
    {
        /// <summary>Gets or sets the value for COND_PK.</summary>
        public System.Guid COND_PK {
            get { return GetPropertyValue<System.Guid>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COND_Extension_FK.</summary>
        public System.Guid COND_Extension_FK {
            // Non-nullable: a condition always points to a USRCOLEXT row by its EXT_PK, and an
            // unset value reads as Guid.Empty.
            get { return GetPropertyValue<System.Guid>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COND_Bound_TableDir_FK.</summary>
        public System.Guid COND_Bound_TableDir_FK {
            // Non-nullable here, unlike the nullable COL_Bound_TableDir_REF on USRCOL.
            get { return GetPropertyValue<System.Guid>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COND_Bound_Column.</summary>
        public string COND_Bound_Column {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COND_Operator.</summary>
        public string COND_Operator {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COND_Value.</summary>
        public string COND_Value {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COND_Linkage.</summary>
        public string COND_Linkage {
            // Stored as text; it joins this condition with the others of the same extension, so
            // COND_SortOrder decides the order they are combined in.
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COND_SortOrder.</summary>
        public int? COND_SortOrder {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COND_SysData.</summary>
        public decimal? COND_SysData {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COND_Deleted.</summary>
        public DateTime? COND_Deleted {
            // A non-null value marks the condition deleted while keeping the row.
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COND_TimeStamp.</summary>
        public DateTime? COND_TimeStamp {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue(value); }
        }
    }
}
