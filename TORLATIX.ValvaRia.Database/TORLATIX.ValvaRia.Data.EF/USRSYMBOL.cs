// Generated from the USRSYMBOL table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRSYMBOL row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRSYMBOL")]
    [Serializable]
    public partial class USRSYMBOL : TrackedEntity
    {
        /// <summary>
        /// SYM_PK is the entity key. A new instance starts with Guid.Empty here until a value is
        /// assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid SYM_PK { get => _SYM_PK; set => SetValue(ref _SYM_PK, value, "SYM_PK"); }
        /// <summary>
        /// Backing field for SYM_PK. Direct writes to it bypass SetValue.
        /// </summary>
        private Guid _SYM_PK;

        /// <summary>
        /// SYM_Template_FK is a plain Guid marked IsNullable = false, so every row holds some Guid
        /// in this column, Guid.Empty if nothing else was set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid SYM_Template_FK { get => _SYM_Template_FK; set => SetValue(ref _SYM_Template_FK, value, "SYM_Template_FK"); }
        private Guid _SYM_Template_FK;

        /// <summary>
        /// SYM_Key and SYM_Type are nullable strings, and the setters apply no format check to
        /// them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SYM_Key { get => _SYM_Key; set => SetValue(ref _SYM_Key, value, "SYM_Key"); }
        private string _SYM_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SYM_Type { get => _SYM_Type; set => SetValue(ref _SYM_Type, value, "SYM_Type"); }
        private string _SYM_Type;

        /// <summary>
        /// SYM_Icon_ID is a string, while SYM_Color below is int?. This is the same pair of types
        /// used for icon and color in USRLIST.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SYM_Icon_ID { get => _SYM_Icon_ID; set => SetValue(ref _SYM_Icon_ID, value, "SYM_Icon_ID"); }
        private string _SYM_Icon_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SYM_Color { get => _SYM_Color; set => SetValue(ref _SYM_Color, value, "SYM_Color"); }
        private int? _SYM_Color;

        /// <summary>
        /// SYM_Bound_Column and SYM_Bound_Value are two separate nullable strings. The class does
        /// not require one to be set when the other is.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SYM_Bound_Column { get => _SYM_Bound_Column; set => SetValue(ref _SYM_Bound_Column, value, "SYM_Bound_Column"); }
        private string _SYM_Bound_Column;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SYM_Bound_Value { get => _SYM_Bound_Value; set => SetValue(ref _SYM_Bound_Value, value, "SYM_Bound_Value"); }
        private string _SYM_Bound_Value;

        /// <summary>
        /// SYM_ObsCode_Value is another nullable string, stored as given.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SYM_ObsCode_Value { get => _SYM_ObsCode_Value; set => SetValue(ref _SYM_ObsCode_Value, value, "SYM_ObsCode_Value"); }
        private string _SYM_ObsCode_Value;

        /// <summary>
        /// SYM_SortOrder is int?, so an ordering by it must place null rows explicitly.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SYM_SortOrder { get => _SYM_SortOrder; set => SetValue(ref _SYM_SortOrder, value, "SYM_SortOrder"); }
        private int? _SYM_SortOrder;

        /// <summary>
        /// SYM_SysData is decimal?, so fractional values such as 0.1 are held exactly rather than
        /// approximated.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SYM_SysData { get => _SYM_SysData; set => SetValue(ref _SYM_SysData, value, "SYM_SysData"); }
        private decimal? _SYM_SysData;

        /// <summary>
        /// SYM_Deleted and SYM_TimeStamp are nullable DateTime values. Their setters pass them to
        /// SetValue like every other column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SYM_Deleted { get => _SYM_Deleted; set => SetValue(ref _SYM_Deleted, value, "SYM_Deleted"); }
        private DateTime? _SYM_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SYM_TimeStamp { get => _SYM_TimeStamp; set => SetValue(ref _SYM_TimeStamp, value, "SYM_TimeStamp"); }
        private DateTime? _SYM_TimeStamp;
    }
}
