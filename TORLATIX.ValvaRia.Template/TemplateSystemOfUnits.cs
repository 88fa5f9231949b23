namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// System of units a template's identifier (standard) is written in.
    /// </summary>
    public enum TemplateSystemOfUnits
    {
        Undefined = 0,
        Metric,
        Imperial,
    }
}
