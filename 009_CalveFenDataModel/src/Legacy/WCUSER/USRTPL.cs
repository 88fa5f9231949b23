/*
 * Holds one USRTPL record as forty-three typed properties, each passing through
 * DataModelBase.GetPropertyValue and SetPropertyValue with its declared type, so no state lives in
 * fields of this class. Besides the key, version, and install and update stamps, most properties
 * are strings named as defaults: a symbol field, a class name and field, a rehab name and field,
 * and a color field, each repeated for the prefixes Sec, Nod and Lat. Two nullable Guid properties
 * ending in _REF and the import and export map strings complete it. None of the values are checked
 * or derived here.
 */
using CalveFen.Data.Model.Abstracts;
using System;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class USRTPL : DataModelBase
    {
        /// <summary>
        /// Non-nullable Guid; USRSYMBOL.SYM_Template_FK and USRVAR.VAR_Template_REF share its Guid
        /// type, the first non-nullable and the second nullable.
        /// </summary>
        public Guid TPL_PK
        {
            get { return GetPropertyValue<Guid>(); }
            set { SetPropertyValue<Guid>(value); }
        }
        public Guid? TPL_Catalog_REF
        {
            get { return GetPropertyValue<Guid?>(); }
            set { SetPropertyValue<Guid?>(value); }
        }
        /// <summary>
        /// Guid? with the same underlying type as TPL_PK; null is allowed, and nothing in this
        /// class compares the two.
        /// </summary>
        public Guid? TPL_BasedOn_REF
        {
            get { return GetPropertyValue<Guid?>(); }
            set { SetPropertyValue<Guid?>(value); }
        }
        public string TPL_Key
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_Type
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_Description
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_Version
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_Unit
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// Stored as text only; the class neither parses nor checks it.
        /// </summary>
        public string TPL_DefaultOSD
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// TPL_Editable and TPL_Updatable are separate bool? values, so each has three states and
        /// neither is derived from the other.
        /// </summary>
        public bool? TPL_Editable
        {
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue<bool?>(value); }
        }
        public bool? TPL_Updatable
        {
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue<bool?>(value); }
        }
        /// <summary>
        /// Install and update each pair a DateTime? with a user string; nothing here fills any of
        /// the four, so they change only when assigned directly.
        /// </summary>
        public DateTime? TPL_InstallDate
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        public string TPL_InstallUser
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public DateTime? TPL_UpdateDate
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        public string TPL_UpdateUser
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// Two prefix strings stored as given; nothing in this class joins them with any name.
        /// </summary>
        public string TPL_ListNamePrefix
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_VariantNamePrefix
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// Path strings held as plain text; this class does not check that they exist or are well
        /// formed.
        /// </summary>
        public string TPL_DefaultResourcePath
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultSymbolPath
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// Sec, Nod and Lat repeat in this order through the symbol, class, rehab and color groups;
        /// class and rehab have a Name and a Field string per prefix, while symbol and color have
        /// only a Field.
        /// </summary>
        public string TPL_DefaultSecSymbolField
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultNodSymbolField
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultLatSymbolField
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultSecClassName
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultSecClassField
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultNodClassName
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultNodClassField
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultLatClassName
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultLatClassField
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultSecRehabName
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultSecRehabField
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultNodRehabName
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultNodRehabField
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultLatRehabName
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultLatRehabField
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// Color settings here are strings, while USRSYMBOL.SYM_Color is an int?; nothing here
        /// converts between the two.
        /// </summary>
        public string TPL_DefaultSecColorField
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultNodColorField
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_DefaultLatColorField
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        /// <summary>
        /// TPL_ImportMap and TPL_ExportMap are single strings that this class stores as opaque text
        /// without parsing.
        /// </summary>
        public string TPL_ImportMap
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public string TPL_ExportMap
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue<string>(value); }
        }
        public int? TPL_SortOrder
        {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue<int?>(value); }
        }
        public decimal? TPL_SysData
        {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue<decimal?>(value); }
        }
        public DateTime? TPL_Deleted
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        public DateTime? TPL_TimeStamp
        {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue<DateTime?>(value); }
        }
        /// <summary>
        /// Empty constructor; setup is left to DataModelBase's parameterless constructor.
        /// </summary>
        public USRTPL()
        {
        }
    }
}
