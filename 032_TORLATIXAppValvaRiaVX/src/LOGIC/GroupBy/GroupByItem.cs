namespace TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy
{
    /// <summary>
    /// One group a group-by strategy loaded for the main objects (IGroupByDataStrategy.GroupingItems).
    /// No strategy of this build fills it yet, so it holds no data of its own.
    /// </summary>
    public class GroupByItem
    {
    }
}
