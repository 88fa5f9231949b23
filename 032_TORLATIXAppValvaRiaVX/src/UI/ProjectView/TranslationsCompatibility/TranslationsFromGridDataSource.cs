using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.TranslationsCompatibility
{
    /// <summary>Texts the project view's grids show in their cells.</summary>
    public static class TranslationsFromGridDataSource
    {
        private const string CLASS_NAME = "GridDataSource";

        /// <summary>Between two node keys: the inspection runs with the flow.</summary>
        public static string DownstreamLabel() => Translation.Txt(CLASS_NAME, "Downstream", "downstream");

        /// <summary>Between two node keys: the inspection runs against the flow.</summary>
        public static string UpstreamLabel() => Translation.Txt(CLASS_NAME, "Upstream", "upstream");
    }
}
