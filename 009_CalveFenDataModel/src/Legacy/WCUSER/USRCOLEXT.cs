using System;
using System.Data.Common;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Extended setting for one field, held as type, property, operator and value text, and owned
    /// by a USRCOL row.
    /// </summary>
    public class USRCOLEXT : DataModelBase
    {
        /// <summary>Gets or sets the value for EXT_PK.</summary>
        public System.Guid EXT_PK {
            get { return GetPropertyValue<System.Guid>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for EXT_Template_FK.</summary>
        public System.Guid? EXT_Template_FK {
            // Nullable, unlike COL_Template_FK, so an extension need not name a template directly.
            get { return GetPropertyValue<System.Guid?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for EXT_Column_FK.</summary>
        public System.Guid EXT_Column_FK {
            // Non-nullable link to the owning field's COL_PK; an unset value reads as Guid.Empty.
            get { return GetPropertyValue<System.Guid>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for EXT_Type.</summary>
        public string EXT_Type {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for EXT_Property.</summary>
        public string EXT_Property {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for EXT_Operator.</summary>
        public string EXT_Operator {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for EXT_Value.</summary>
        public string EXT_Value {
            // The value is always text; a caller converts it according to EXT_Type.
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for EXT_Control.</summary>
        public long? EXT_Control {
            // The only long in these records; it is wider than the int used for the other codes.
            get { return GetPropertyValue<long?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for EXT_SortOrder.</summary>
        public int? EXT_SortOrder {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for EXT_SysData.</summary>
        public decimal? EXT_SysData {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for EXT_Deleted.</summary>
        public DateTime? EXT_Deleted {
            // A non-null value marks the setting deleted while keeping the row.
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for EXT_TimeStamp.</summary>
        public DateTime? EXT_TimeStamp {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue(value); }
        }
    }
}
