namespace TORLATIX.App.ValvaRia.VX.Models
{
    /// <summary>
    /// One replacement of the search and replace dialog: in the column, the value searched for
    /// (null or empty: the empty values) and the value it is replaced by.
    /// </summary>
    public class SearchAndReplaceItem
    {
        public SearchColumn Column { get; set; }

        public object SearchValue { get; set; }

        public object ReplaceValue { get; set; }
    }
}
