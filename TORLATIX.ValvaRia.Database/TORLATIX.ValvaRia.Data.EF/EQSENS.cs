// Generated from the EQSENS table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>EQSENS row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "EQSENS")]
    [Serializable]
    public partial class EQSENS : TrackedEntity
    {
        /// <summary>
        /// This is the only key column. GetValue and SetValue by name look it up case-sensitively
        /// and require the EdmScalarProperty attribute, so "es_pk" throws ArgumentException.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid ES_PK { get => _ES_PK; set => SetValue(ref _ES_PK, value, "ES_PK"); }
        private Guid _ES_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid ES_Equipment_FK { get => _ES_Equipment_FK; set => SetValue(ref _ES_Equipment_FK, value, "ES_Equipment_FK"); }
        private Guid _ES_Equipment_FK;

        /// <summary>
        /// GetValue returns the string itself, or null when unset. Reads apply no conversion.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string ES_Key { get => _ES_Key; set => SetValue(ref _ES_Key, value, "ES_Key"); }
        private string _ES_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string ES_Type { get => _ES_Type; set => SetValue(ref _ES_Type, value, "ES_Type"); }
        private string _ES_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string ES_Description { get => _ES_Description; set => SetValue(ref _ES_Description, value, "ES_Description"); }
        private string _ES_Description;

        /// <summary>
        /// An int? set by name from a decimal rounds to the nearest even integer under
        /// Convert.ChangeType, so 2.5 gives 2 and 3.5 gives 4. Text such as "7" parses, but "7.0"
        /// throws FormatException.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? ES_Sensor { get => _ES_Sensor; set => SetValue(ref _ES_Sensor, value, "ES_Sensor"); }
        private int? _ES_Sensor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? ES_Range { get => _ES_Range; set => SetValue(ref _ES_Range, value, "ES_Range"); }
        private int? _ES_Range;

        /// <summary>
        /// A decimal? set by name from text parses with the invariant culture, so "12.5" gives
        /// 12.5. A comma counts as a group separator, so "1,5" gives 15.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? ES_MaxPressure { get => _ES_MaxPressure; set => SetValue(ref _ES_MaxPressure, value, "ES_MaxPressure"); }
        private decimal? _ES_MaxPressure;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? ES_MinPressure { get => _ES_MinPressure; set => SetValue(ref _ES_MinPressure, value, "ES_MinPressure"); }
        private decimal? _ES_MinPressure;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? ES_Precision { get => _ES_Precision; set => SetValue(ref _ES_Precision, value, "ES_Precision"); }
        private decimal? _ES_Precision;

        /// <summary>
        /// For this bool? column, by-name conversion turns any nonzero number into true and 0 into
        /// false. Text parses only as "true" or "false", in any case.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? ES_Immerse { get => _ES_Immerse; set => SetValue(ref _ES_Immerse, value, "ES_Immerse"); }
        private bool? _ES_Immerse;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? ES_ManholeImmerse { get => _ES_ManholeImmerse; set => SetValue(ref _ES_ManholeImmerse, value, "ES_ManholeImmerse"); }
        private bool? _ES_ManholeImmerse;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string ES_Memo { get => _ES_Memo; set => SetValue(ref _ES_Memo, value, "ES_Memo"); }
        private string _ES_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? ES_SortOrder { get => _ES_SortOrder; set => SetValue(ref _ES_SortOrder, value, "ES_SortOrder"); }
        private int? _ES_SortOrder;

        /// <summary>
        /// Set by name from a double, the value passes through Convert.ChangeType to decimal with
        /// at most 15 significant digits, so 0.1 becomes 0.1m.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? ES_SysData { get => _ES_SysData; set => SetValue(ref _ES_SysData, value, "ES_SysData"); }
        private decimal? _ES_SysData;

        /// <summary>
        /// ES_Deleted is the column MarkDeleted stamps with local DateTime.Now. It is the only
        /// public property here whose name ends in _Deleted and whose type is DateTime?, so a
        /// non-null value is what MarkDeleted leaves behind.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? ES_Deleted { get => _ES_Deleted; set => SetValue(ref _ES_Deleted, value, "ES_Deleted"); }
        private DateTime? _ES_Deleted;

        /// <summary>
        /// This column is also DateTime?, but its name lacks the _Deleted suffix, so MarkDeleted
        /// never writes it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? ES_TimeStamp { get => _ES_TimeStamp; set => SetValue(ref _ES_TimeStamp, value, "ES_TimeStamp"); }
        private DateTime? _ES_TimeStamp;
    }
}
