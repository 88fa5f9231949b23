namespace ValvaRia.UIExtensions
{
    /// <summary>
    /// The enum member names appear verbatim inside accessible names, so renaming a member changes
    /// every key.
    /// </summary>
    public enum TranslationTopic
    {
        Unknown,
        Txt,
        Tip,
        Msg,
        Alt,
        // Default topic of 032's ribbon overloads (TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon.RibbonExtensions).
        General
    }
}
