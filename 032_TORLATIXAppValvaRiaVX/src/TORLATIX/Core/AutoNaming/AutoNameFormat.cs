namespace TORLATIX.Core.AutoNaming
{
    /// <summary>
    /// How the project names its objects: by its naming patterns, or by year-letter numbering,
    /// where a node's key is its strang group and its number ("A__M12").
    /// </summary>
    public enum AutoNameFormat
    {
        Standard,
        YearLetterNumbering
    }
}
