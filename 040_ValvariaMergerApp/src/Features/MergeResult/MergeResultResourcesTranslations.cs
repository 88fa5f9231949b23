/*
 * Supplies the labels for the merge result screen: the back button, the finish heading and review
 * hint, the log button, and the source, result and info section headers. Each static field is read
 * once through Translation.Txt, keyed by the class name constant and its own entry name, with
 * English text as the last argument.
 */
using TORLATIX.Core;

namespace Valvaria.Merger.App.Features.MergeResult
{
    public class MergeResultResourcesTranslations
    {
        const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeResult.MergeResultResourcesTranslations";

        public static readonly string GoBackText = Translation.Txt( CLASS_NAME, "GoBackText",
            "Go back" );
        public static readonly string ProjectMergeFinishedText = Translation.Txt( CLASS_NAME, "ProjectMergeFinishedText",
            "Project merge finished" );
        public static readonly string PleaseReviewTargetProjectText = Translation.Txt( CLASS_NAME, "PleaseReviewTargetProjectText",
            "Please review your target project" );
        public static readonly string ShowMergeLogButton = Translation.Txt( CLASS_NAME, "ShowMergeLogButton",
            "Show merge log" );
        public static readonly string SourceProjectsHeader = Translation.Txt( CLASS_NAME, "SourceProjectsHeader",
            "Source projects" );
        public static readonly string ResultProjectHeader = Translation.Txt( CLASS_NAME, "ResultProjectHeader",
            "Result project" );
        public static readonly string InfoHeader = Translation.Txt( CLASS_NAME, "InfoHeader",
            "Info" );

    }
}
