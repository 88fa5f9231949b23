namespace TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy
{
    /// <summary>
    /// The user's custom grouping that a group-by strategy loads its data for: the column (the
    /// objects' field) whose values make the groups.
    /// </summary>
    public class CustomGroupByData
    {
        public string Column { get; set; }
    }
}
