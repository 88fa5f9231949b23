using System;
using System.Data.Common;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// One selectable entry of a named list. Entries that share LIST_Name form one list, ordered by
    /// LIST_SortOrder.
    /// </summary>
    public class USRLIST : DataModelBase
    {
        /// <summary>Gets or sets the value for LIST_PK.</summary>
        public System.Guid LIST_PK {
            get { return GetPropertyValue<System.Guid>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_Name.</summary>
        public string LIST_Name {
            // Entries are grouped by this text, not by a key, so a change in spelling or case
            // moves an entry to another list.
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_Variant_REF.</summary>
        public System.Guid? LIST_Variant_REF {
            // Null means the entry is not tied to a variant.
            get { return GetPropertyValue<System.Guid?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_BasedOn_REF.</summary>
        public System.Guid? LIST_BasedOn_REF {
            get { return GetPropertyValue<System.Guid?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_Item.</summary>
        public string LIST_Item {
            // Stored value of the entry, kept apart from the LIST_Caption that is shown.
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_Caption.</summary>
        public string LIST_Caption {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_Description.</summary>
        public string LIST_Description {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_Comment.</summary>
        public bool? LIST_Comment {
            // A bool? despite its name, so it holds a flag and not comment text.
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_Internal.</summary>
        public string LIST_Internal {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_Color.</summary>
        public int? LIST_Color {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_Icon_ID.</summary>
        public string LIST_Icon_ID {
            // Text identifier for the icon; LIST_Icon_Image holds raw bytes instead, and either or
            // both may be null.
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_Icon_Image.</summary>
        public byte[] LIST_Icon_Image {
            // The array is handed back as is, so a caller that writes into it changes the stored
            // bytes unless the base record copies it.
            get { return GetPropertyValue<byte[]>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_SortOrder.</summary>
        public int? LIST_SortOrder {
            // Nullable; entries without a sort order have no defined place relative to the others.
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_SysData.</summary>
        public decimal? LIST_SysData {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_Deleted.</summary>
        public DateTime? LIST_Deleted {
            // A non-null value marks the entry deleted while keeping the row.
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for LIST_TimeStamp.</summary>
        public DateTime? LIST_TimeStamp {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue(value); }
        }
    }
}
