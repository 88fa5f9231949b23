/*
 * Declares the measurement header a client fills in: twelve numbered label and value string pairs,
 * plus the report title.
 */
namespace LaserScan.Reporting.Engine.Contracts
{
    /// <summary>
    /// Interface for clients to supply measurement header view labels and values.
    /// </summary>
    public interface IReportHeader
    {
        /// <summary>
        /// Each CellNN label pairs with the CellNN value declared right after it, and the numbering
        /// runs from 01 to 12 with no gaps.
        /// </summary>
        string Cell01Label { get; }
        string Cell01Value { get; }
        string Cell02Label { get; }
        string Cell02Value { get; }
        string Cell03Label { get; }
        string Cell03Value { get; }
        string Cell04Label { get; }
        string Cell04Value { get; }
        string Cell05Label { get; }
        string Cell05Value { get; }
        string Cell06Label { get; }
        string Cell06Value { get; }
        string Cell07Label { get; }
        string Cell07Value { get; }
        string Cell08Label { get; }
        string Cell08Value { get; }
        string Cell09Label { get; }
        string Cell09Value { get; }
        string Cell10Label { get; }
        string Cell10Value { get; }
        string Cell11Label { get; }
        string Cell11Value { get; }
        string Cell12Label { get; }
        string Cell12Value { get; }
        string ReportTitle { get; }
    }
}
