namespace TORLATIX.Core.UI.Infrastructure
{
    public partial class GridColumnInfo
    {
        /// <summary>How the edit grid lets the user enter the column's value.</summary>
        public BaseInputType ControlType { get; set; }
    }

    /// <summary>The input a column offers: typed text, or a file chosen through its cell button.</summary>
    public enum BaseInputType
    {
        Text,
        FilePicker
    }
}
