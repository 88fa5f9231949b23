namespace TORLATIX.ValvaRia.Standards.ObsParams
{
    /// <summary>The range a numeric value of a code must lie in, and how the value is shown.</summary>
    public partial class ObsParam
    {
        /// <summary>The catalog column the value fills (ColumnId).</summary>
        public string Column_ID
        {
            get => ColumnId;
            set => ColumnId = value;
        }

        /// <summary>The value's caption (Text).</summary>
        public string Caption
        {
            get => Text;
            set => Text = value;
        }

        /// <summary>Lowest allowed value; 0: no range.</summary>
        public decimal RangeFrom { get; set; }

        /// <summary>Highest allowed value; 0: no range.</summary>
        public decimal RangeTo { get; set; }

        /// <summary>The values lie on this grid (e.g. 0.5); 0: any value.</summary>
        public decimal Steps { get; set; }

        /// <summary>The unit the value is entered in (e.g. "mm"); null: none.</summary>
        public string Unit { get; set; }

        /// <summary>The placeholder of the code's text the value is put in (e.g. "%1"); null: none.</summary>
        public string Placeholder { get; set; }
    }
}
