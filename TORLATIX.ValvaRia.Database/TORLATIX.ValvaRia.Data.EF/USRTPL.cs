// Generated from the USRTPL table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRTPL row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRTPL")]
    [Serializable]
    public partial class USRTPL : TrackedEntity
    {
        /// <summary>
        /// TPL_PK is the only entity key in this class. All 42 other columns are marked nullable,
        /// so a row needs only this Guid as far as these attributes go.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid TPL_PK { get => _TPL_PK; set => SetValue(ref _TPL_PK, value, "TPL_PK"); }
        /// <summary>
        /// Backing field for TPL_PK. Writing it directly skips SetValue.
        /// </summary>
        private Guid _TPL_PK;

        /// <summary>
        /// TPL_Catalog_REF and TPL_BasedOn_REF are nullable Guids. Null and Guid.Empty are distinct
        /// values here, so code testing for an absent reference has to decide whether to treat both
        /// alike.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TPL_Catalog_REF { get => _TPL_Catalog_REF; set => SetValue(ref _TPL_Catalog_REF, value, "TPL_Catalog_REF"); }
        private Guid? _TPL_Catalog_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? TPL_BasedOn_REF { get => _TPL_BasedOn_REF; set => SetValue(ref _TPL_BasedOn_REF, value, "TPL_BasedOn_REF"); }
        private Guid? _TPL_BasedOn_REF;

        /// <summary>
        /// TPL_Key, TPL_Type and TPL_Description are nullable strings, kept exactly as assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_Key { get => _TPL_Key; set => SetValue(ref _TPL_Key, value, "TPL_Key"); }
        private string _TPL_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_Type { get => _TPL_Type; set => SetValue(ref _TPL_Type, value, "TPL_Type"); }
        private string _TPL_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_Description { get => _TPL_Description; set => SetValue(ref _TPL_Description, value, "TPL_Description"); }
        private string _TPL_Description;

        /// <summary>
        /// TPL_Version is text, so string ordering puts "10" before "9". A numeric comparison needs
        /// the value parsed first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_Version { get => _TPL_Version; set => SetValue(ref _TPL_Version, value, "TPL_Version"); }
        private string _TPL_Version;

        /// <summary>
        /// TPL_Unit and TPL_DefaultOSD are further nullable strings, and their setters do no
        /// validation.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_Unit { get => _TPL_Unit; set => SetValue(ref _TPL_Unit, value, "TPL_Unit"); }
        private string _TPL_Unit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultOSD { get => _TPL_DefaultOSD; set => SetValue(ref _TPL_DefaultOSD, value, "TPL_DefaultOSD"); }
        private string _TPL_DefaultOSD;

        /// <summary>
        /// TPL_Editable and TPL_Updatable are bool?, so each has three states. A test of x == true
        /// treats null as false, while x ?? true treats it as true, and that choice decides the
        /// outcome for rows where the column was never set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? TPL_Editable { get => _TPL_Editable; set => SetValue(ref _TPL_Editable, value, "TPL_Editable"); }
        private bool? _TPL_Editable;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? TPL_Updatable { get => _TPL_Updatable; set => SetValue(ref _TPL_Updatable, value, "TPL_Updatable"); }
        private bool? _TPL_Updatable;

        /// <summary>
        /// TPL_InstallDate with TPL_InstallUser, and TPL_UpdateDate with TPL_UpdateUser, form two
        /// date-and-user pairs. Each member is nullable on its own, so a date can be present
        /// without its user, or the reverse.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TPL_InstallDate { get => _TPL_InstallDate; set => SetValue(ref _TPL_InstallDate, value, "TPL_InstallDate"); }
        private DateTime? _TPL_InstallDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_InstallUser { get => _TPL_InstallUser; set => SetValue(ref _TPL_InstallUser, value, "TPL_InstallUser"); }
        private string _TPL_InstallUser;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TPL_UpdateDate { get => _TPL_UpdateDate; set => SetValue(ref _TPL_UpdateDate, value, "TPL_UpdateDate"); }
        private DateTime? _TPL_UpdateDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_UpdateUser { get => _TPL_UpdateUser; set => SetValue(ref _TPL_UpdateUser, value, "TPL_UpdateUser"); }
        private string _TPL_UpdateUser;

        /// <summary>
        /// TPL_ListNamePrefix and TPL_VariantNamePrefix are nullable strings. In C#, concatenating
        /// a null string yields just the other operand, so null + "A" gives "A".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_ListNamePrefix { get => _TPL_ListNamePrefix; set => SetValue(ref _TPL_ListNamePrefix, value, "TPL_ListNamePrefix"); }
        private string _TPL_ListNamePrefix;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_VariantNamePrefix { get => _TPL_VariantNamePrefix; set => SetValue(ref _TPL_VariantNamePrefix, value, "TPL_VariantNamePrefix"); }
        private string _TPL_VariantNamePrefix;

        /// <summary>
        /// TPL_DefaultResourcePath and TPL_DefaultSymbolPath hold paths as plain strings. Nothing
        /// here checks that they exist or are well formed.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultResourcePath { get => _TPL_DefaultResourcePath; set => SetValue(ref _TPL_DefaultResourcePath, value, "TPL_DefaultResourcePath"); }
        private string _TPL_DefaultResourcePath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultSymbolPath { get => _TPL_DefaultSymbolPath; set => SetValue(ref _TPL_DefaultSymbolPath, value, "TPL_DefaultSymbolPath"); }
        private string _TPL_DefaultSymbolPath;

        /// <summary>
        /// The Default SymbolField columns come as a Sec, Nod, Lat triple. Each is an independent
        /// nullable string, so one member of the triple can be set while the others stay null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultSecSymbolField { get => _TPL_DefaultSecSymbolField; set => SetValue(ref _TPL_DefaultSecSymbolField, value, "TPL_DefaultSecSymbolField"); }
        private string _TPL_DefaultSecSymbolField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultNodSymbolField { get => _TPL_DefaultNodSymbolField; set => SetValue(ref _TPL_DefaultNodSymbolField, value, "TPL_DefaultNodSymbolField"); }
        private string _TPL_DefaultNodSymbolField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultLatSymbolField { get => _TPL_DefaultLatSymbolField; set => SetValue(ref _TPL_DefaultLatSymbolField, value, "TPL_DefaultLatSymbolField"); }
        private string _TPL_DefaultLatSymbolField;

        /// <summary>
        /// TPL_DefaultSecClassName and TPL_DefaultSecClassField form a Name-then-Field pair. The
        /// Nod and Lat pairs follow in the same order.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultSecClassName { get => _TPL_DefaultSecClassName; set => SetValue(ref _TPL_DefaultSecClassName, value, "TPL_DefaultSecClassName"); }
        private string _TPL_DefaultSecClassName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultSecClassField { get => _TPL_DefaultSecClassField; set => SetValue(ref _TPL_DefaultSecClassField, value, "TPL_DefaultSecClassField"); }
        private string _TPL_DefaultSecClassField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultNodClassName { get => _TPL_DefaultNodClassName; set => SetValue(ref _TPL_DefaultNodClassName, value, "TPL_DefaultNodClassName"); }
        private string _TPL_DefaultNodClassName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultNodClassField { get => _TPL_DefaultNodClassField; set => SetValue(ref _TPL_DefaultNodClassField, value, "TPL_DefaultNodClassField"); }
        private string _TPL_DefaultNodClassField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultLatClassName { get => _TPL_DefaultLatClassName; set => SetValue(ref _TPL_DefaultLatClassName, value, "TPL_DefaultLatClassName"); }
        private string _TPL_DefaultLatClassName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultLatClassField { get => _TPL_DefaultLatClassField; set => SetValue(ref _TPL_DefaultLatClassField, value, "TPL_DefaultLatClassField"); }
        private string _TPL_DefaultLatClassField;

        /// <summary>
        /// The Rehab columns repeat the same Name-then-Field layout for Sec, Nod and Lat, six
        /// nullable strings in all.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultSecRehabName { get => _TPL_DefaultSecRehabName; set => SetValue(ref _TPL_DefaultSecRehabName, value, "TPL_DefaultSecRehabName"); }
        private string _TPL_DefaultSecRehabName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultSecRehabField { get => _TPL_DefaultSecRehabField; set => SetValue(ref _TPL_DefaultSecRehabField, value, "TPL_DefaultSecRehabField"); }
        private string _TPL_DefaultSecRehabField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultNodRehabName { get => _TPL_DefaultNodRehabName; set => SetValue(ref _TPL_DefaultNodRehabName, value, "TPL_DefaultNodRehabName"); }
        private string _TPL_DefaultNodRehabName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultNodRehabField { get => _TPL_DefaultNodRehabField; set => SetValue(ref _TPL_DefaultNodRehabField, value, "TPL_DefaultNodRehabField"); }
        private string _TPL_DefaultNodRehabField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultLatRehabName { get => _TPL_DefaultLatRehabName; set => SetValue(ref _TPL_DefaultLatRehabName, value, "TPL_DefaultLatRehabName"); }
        private string _TPL_DefaultLatRehabName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultLatRehabField { get => _TPL_DefaultLatRehabField; set => SetValue(ref _TPL_DefaultLatRehabField, value, "TPL_DefaultLatRehabField"); }
        private string _TPL_DefaultLatRehabField;

        /// <summary>
        /// The three ColorField columns are strings, unlike the int? color columns in USRLIST and
        /// USRSYMBOL.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultSecColorField { get => _TPL_DefaultSecColorField; set => SetValue(ref _TPL_DefaultSecColorField, value, "TPL_DefaultSecColorField"); }
        private string _TPL_DefaultSecColorField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultNodColorField { get => _TPL_DefaultNodColorField; set => SetValue(ref _TPL_DefaultNodColorField, value, "TPL_DefaultNodColorField"); }
        private string _TPL_DefaultNodColorField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_DefaultLatColorField { get => _TPL_DefaultLatColorField; set => SetValue(ref _TPL_DefaultLatColorField, value, "TPL_DefaultLatColorField"); }
        private string _TPL_DefaultLatColorField;

        /// <summary>
        /// TPL_ImportMap and TPL_ExportMap are single nullable strings. This class stores their
        /// text as given and does not parse any structure inside it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_ImportMap { get => _TPL_ImportMap; set => SetValue(ref _TPL_ImportMap, value, "TPL_ImportMap"); }
        private string _TPL_ImportMap;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TPL_ExportMap { get => _TPL_ExportMap; set => SetValue(ref _TPL_ExportMap, value, "TPL_ExportMap"); }
        private string _TPL_ExportMap;

        /// <summary>
        /// TPL_SortOrder is int?, like the sort columns of the other classes, so rows with null
        /// need an explicit place in any ordering.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TPL_SortOrder { get => _TPL_SortOrder; set => SetValue(ref _TPL_SortOrder, value, "TPL_SortOrder"); }
        private int? _TPL_SortOrder;

        /// <summary>
        /// TPL_SysData is decimal?, so it keeps base-10 fractions exactly. For example, 0.1 is
        /// stored without the rounding a double would add.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TPL_SysData { get => _TPL_SysData; set => SetValue(ref _TPL_SysData, value, "TPL_SysData"); }
        private decimal? _TPL_SysData;

        /// <summary>
        /// Every setter here passes its property name as a literal, such as "TPL_Deleted". With 43
        /// such literals in this class, a rename must update the matching string, or SetValue
        /// receives a name that no longer fits the property.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TPL_Deleted { get => _TPL_Deleted; set => SetValue(ref _TPL_Deleted, value, "TPL_Deleted"); }
        private DateTime? _TPL_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TPL_TimeStamp { get => _TPL_TimeStamp; set => SetValue(ref _TPL_TimeStamp, value, "TPL_TimeStamp"); }
        /// <summary>
        /// Backing field for TPL_TimeStamp, the last column. Like every field here, its getter
        /// reads it directly.
        /// </summary>
        private DateTime? _TPL_TimeStamp;
    }
}
