// Generated from the TAX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>TAX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "TAX")]
    [Serializable]
    public partial class TAX : TrackedEntity
    {
        /// <summary>
        /// TX_PK is the only property marked as entity key, and it is non-nullable.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid TX_PK { get => _TX_PK; set => SetValue(ref _TX_PK, value, "TX_PK"); }
        private Guid _TX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TX_Key { get => _TX_Key; set => SetValue(ref _TX_Key, value, "TX_Key"); }
        private string _TX_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TX_Type { get => _TX_Type; set => SetValue(ref _TX_Type, value, "TX_Type"); }
        private string _TX_Type;

        /// <summary>
        /// TX_Description1 and TX_Description2 are separate nullable text columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TX_Description1 { get => _TX_Description1; set => SetValue(ref _TX_Description1, value, "TX_Description1"); }
        private string _TX_Description1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TX_Description2 { get => _TX_Description2; set => SetValue(ref _TX_Description2, value, "TX_Description2"); }
        private string _TX_Description2;

        /// <summary>
        /// Nothing in this class relates the percentages to the values. Lifted arithmetic means
        /// TX_Value1 * TX_Percentage1 / 100 is null when either operand is null, and otherwise
        /// exact in decimal, e.g. 200m * 7m / 100 = 14.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TX_Percentage1 { get => _TX_Percentage1; set => SetValue(ref _TX_Percentage1, value, "TX_Percentage1"); }
        private decimal? _TX_Percentage1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TX_Percentage2 { get => _TX_Percentage2; set => SetValue(ref _TX_Percentage2, value, "TX_Percentage2"); }
        private decimal? _TX_Percentage2;

        /// <summary>
        /// TX_Value1 and TX_Value2 are nullable decimals, each independent of the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TX_Value1 { get => _TX_Value1; set => SetValue(ref _TX_Value1, value, "TX_Value1"); }
        private decimal? _TX_Value1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TX_Value2 { get => _TX_Value2; set => SetValue(ref _TX_Value2, value, "TX_Value2"); }
        private decimal? _TX_Value2;

        /// <summary>
        /// TX_Position is text, so ordering by it is character by character: "10" comes before "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TX_Position { get => _TX_Position; set => SetValue(ref _TX_Position, value, "TX_Position"); }
        private string _TX_Position;

        /// <summary>
        /// TX_AccountNo and TX_TaxNumber are strings, so leading zeros and separators are kept
        /// exactly.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TX_AccountNo { get => _TX_AccountNo; set => SetValue(ref _TX_AccountNo, value, "TX_AccountNo"); }
        private string _TX_AccountNo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string TX_TaxNumber { get => _TX_TaxNumber; set => SetValue(ref _TX_TaxNumber, value, "TX_TaxNumber"); }
        private string _TX_TaxNumber;

        /// <summary>
        /// TX_Control is long?, 64-bit, so an unchecked cast to int wraps values beyond int range.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? TX_Control { get => _TX_Control; set => SetValue(ref _TX_Control, value, "TX_Control"); }
        private long? _TX_Control;

        /// <summary>
        /// A null sort order means no position is set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? TX_SortOrder { get => _TX_SortOrder; set => SetValue(ref _TX_SortOrder, value, "TX_SortOrder"); }
        private int? _TX_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? TX_SysData { get => _TX_SysData; set => SetValue(ref _TX_SysData, value, "TX_SysData"); }
        private decimal? _TX_SysData;

        /// <summary>
        /// A nullable date that this class does not use to filter rows.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TX_Deleted { get => _TX_Deleted; set => SetValue(ref _TX_Deleted, value, "TX_Deleted"); }
        private DateTime? _TX_Deleted;

        /// <summary>
        /// Typed DateTime?, not byte[], and set through SetValue like every other column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? TX_TimeStamp { get => _TX_TimeStamp; set => SetValue(ref _TX_TimeStamp, value, "TX_TimeStamp"); }
        private DateTime? _TX_TimeStamp;
    }
}
