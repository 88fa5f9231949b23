// Generated from the TOFP table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>TOFP row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "TOFP")]
    [Serializable]
    public partial class TOFP : TrackedEntity
    {
        /// <summary>
        /// Key column of the row. It is a non-nullable Guid, and like every column here it goes
        /// through SetValue, so rewriting the current value raises no change report.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid TP_PK { get => _TP_PK; set => SetValue(ref _TP_PK, value, "TP_PK"); }
        private Guid _TP_PK;

        /// <summary>
        /// TP_FirstTerm and TP_2ndTerm are int? columns. null and 0 differ, so writing 0 over null
        /// reports a change.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TP_FirstTerm { get => _TP_FirstTerm; set => SetValue(ref _TP_FirstTerm, value, "TP_FirstTerm"); }
        private int? _TP_FirstTerm;

        /// <summary>
        /// Apart from the key, this is the only column in the class that cannot be null. On a new
        /// instance it starts at 0m, unlike the nullable TP_2ndDiscount. Because decimal equality
        /// ignores scale, assigning 0.00m over 0m reports nothing.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public decimal TP_FirstDiscount { get => _TP_FirstDiscount; set => SetValue(ref _TP_FirstDiscount, value, "TP_FirstDiscount"); }
        private decimal _TP_FirstDiscount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TP_FirstText { get => _TP_FirstText; set => SetValue(ref _TP_FirstText, value, "TP_FirstText"); }
        private string _TP_FirstText;

        /// <summary>
        /// Stored as text with no numeric parsing, so "30" and "030" differ and writing one over
        /// the other is a change.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TP_FirstDays { get => _TP_FirstDays; set => SetValue(ref _TP_FirstDays, value, "TP_FirstDays"); }
        private string _TP_FirstDays;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TP_2ndTerm { get => _TP_2ndTerm; set => SetValue(ref _TP_2ndTerm, value, "TP_2ndTerm"); }
        private int? _TP_2ndTerm;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TP_2ndDiscount { get => _TP_2ndDiscount; set => SetValue(ref _TP_2ndDiscount, value, "TP_2ndDiscount"); }
        private decimal? _TP_2ndDiscount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TP_2ndText { get => _TP_2ndText; set => SetValue(ref _TP_2ndText, value, "TP_2ndText"); }
        private string _TP_2ndText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TP_2ndDays { get => _TP_2ndDays; set => SetValue(ref _TP_2ndDays, value, "TP_2ndDays"); }
        private string _TP_2ndDays;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TP_SortOrder { get => _TP_SortOrder; set => SetValue(ref _TP_SortOrder, value, "TP_SortOrder"); }
        private int? _TP_SortOrder;

        /// <summary>
        /// decimal? compared by numeric value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TP_SysData { get => _TP_SysData; set => SetValue(ref _TP_SysData, value, "TP_SysData"); }
        private decimal? _TP_SysData;

        /// <summary>
        /// Assigning a date only changes this column. Nothing here removes the row or filters it
        /// out.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TP_Deleted { get => _TP_Deleted; set => SetValue(ref _TP_Deleted, value, "TP_Deleted"); }
        private DateTime? _TP_Deleted;

        /// <summary>
        /// The setter does not stamp the time. The column changes only when a value with different
        /// ticks is assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TP_TimeStamp { get => _TP_TimeStamp; set => SetValue(ref _TP_TimeStamp, value, "TP_TimeStamp"); }
        private DateTime? _TP_TimeStamp;
    }
}
