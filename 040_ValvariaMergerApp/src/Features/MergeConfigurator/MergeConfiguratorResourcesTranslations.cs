/*
 * Holds the merge configurator's localized labels, each fetched once through Txt when the class is
 * first used, so a later language switch is not reflected in these fields.
 */
namespace Valvaria.Merger.App.Features.MergeConfigurator;
using static TORLATIX.Core.Translation;
public class MergeConfiguratorResourcesTranslations
{
    private const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeConfigurator.MergeConfiguratorResourcesTranslations";
    public static readonly string ProvidePresetNameText = Txt(CLASS_NAME, nameof(ProvidePresetNameText), "Provide preset name");
    /// <summary>
    /// Unlike its siblings, this key is a fixed string rather than the property name, so renaming
    /// the property leaves the key unchanged.
    /// </summary>
    public static readonly string ProjectsToMergeText = Txt(CLASS_NAME, "MergeConfiguratorResourcesProjectsToMergeText", "1. Projects to merge");
    public static readonly string TargetText = Txt(CLASS_NAME, nameof(TargetText), "2. Target");
    public static readonly string OptionsText = Txt(CLASS_NAME, nameof(OptionsText), "3. Options");
    public static readonly string MergeProjectsText = Txt(CLASS_NAME, nameof(MergeProjectsText), "Merge projects");
}
