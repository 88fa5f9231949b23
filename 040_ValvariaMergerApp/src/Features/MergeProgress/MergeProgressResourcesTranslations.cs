/*
 * Holds the merge-progress screen's two display strings as static fields. Each is fetched once
 * through Translation.Txt with the class name constant, an entry key and English text.
 */
using TORLATIX.Core;

namespace Valvaria.Merger.App.Features.MergeProgress;

public class MergeProgressResourcesTranslations
{
    const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeProgress.MergeProgressResourcesTranslations";

    public static readonly string MergingProjectsText = Translation.Txt( CLASS_NAME, "MergingProjectsText",
        "Merging projects..." );
    public static readonly string AbortAndGoBackTxt = Translation.Txt( CLASS_NAME, "AbortAndGoBackTxt",
        "Abort and go back" );
}
