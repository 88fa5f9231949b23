namespace TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator
{
    /// <summary>The report generator's choices that outlive one dialog: the report's title.</summary>
    public static class ReportGeneratorConfig
    {
        public const string DefaultReportTitle = "Report";

        private static string s_reportTitle = DefaultReportTitle;

        /// <summary>The title of the report (its worksheet's name); the default when set empty.</summary>
        public static string ReportTitle
        {
            get => s_reportTitle;
            set => s_reportTitle = string.IsNullOrWhiteSpace(value) ? DefaultReportTitle : value;
        }
    }
}
