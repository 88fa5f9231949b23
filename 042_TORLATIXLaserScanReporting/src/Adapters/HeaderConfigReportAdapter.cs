/*
 * Gives the report engine twelve label and value header cells, read from the wrapped header
 * configuration on every access. It adds a report title that is supplied separately when the
 * adapter is built.
 */
namespace TORLATIX.LaserScan.Reporting.Adapters
{
    /// <summary>
    /// Labels and values pass through unchanged, so empty or null cells reach the report engine
    /// exactly as the configuration holds them.
    /// </summary>
    internal class HeaderConfigReportAdapter(IHeaderConfig inner, string reportTitle) : global::LaserScan.Reporting.Engine.Contracts.IReportHeader
    {
        public string Cell01Label => inner.Cell01Label;
        public string Cell01Value => inner.Cell01Value;

        public string Cell02Label => inner.Cell02Label;
        public string Cell02Value => inner.Cell02Value;

        public string Cell03Label => inner.Cell03Label;
        public string Cell03Value => inner.Cell03Value;

        public string Cell04Label => inner.Cell04Label;
        public string Cell04Value => inner.Cell04Value;

        public string Cell05Label => inner.Cell05Label;
        public string Cell05Value => inner.Cell05Value;

        public string Cell06Label => inner.Cell06Label;
        public string Cell06Value => inner.Cell06Value;

        public string Cell07Label => inner.Cell07Label;
        public string Cell07Value => inner.Cell07Value;

        public string Cell08Label => inner.Cell08Label;
        public string Cell08Value => inner.Cell08Value;

        public string Cell09Label => inner.Cell09Label;
        public string Cell09Value => inner.Cell09Value;

        public string Cell10Label => inner.Cell10Label;
        public string Cell10Value => inner.Cell10Value;

        public string Cell11Label => inner.Cell11Label;
        public string Cell11Value => inner.Cell11Value;

        public string Cell12Label => inner.Cell12Label;
        public string Cell12Value => inner.Cell12Value;

        /// <summary>
        /// The title comes from the constructor argument, not from the wrapped configuration, so a
        /// different title needs a new adapter instance.
        /// </summary>
        public string ReportTitle => reportTitle;
    }
}
