namespace TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy
{
    /// <summary>
    /// The user's custom grouping that a group-by strategy loads its data for. No strategy of this
    /// build reads it yet, so it holds no settings of its own.
    /// </summary>
    public class CustomGroupByData
    {
    }
}
