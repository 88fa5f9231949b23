namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
    /// <summary>
    /// A control whose grid keeps its own layout: GridName is the key its layout is stored under
    /// (for example "GridEQUIPMENT").
    /// </summary>
    public interface IGridLayout
    {
        string GridName { get; }
    }
}
