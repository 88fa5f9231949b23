namespace TORLATIX.App.ValvaRia.VX.Models
{
    /// <summary>
    /// A row of the filter dialog's grid: the column, the compare operator and the value a
    /// condition of the filter checks.
    /// </summary>
    public class VxFilterGridItem
    {
        public SearchColumn SearchFieldColumn { get; set; }

        public string CompareOperator { get; set; }

        public object FilterValue { get; set; }
    }
}
