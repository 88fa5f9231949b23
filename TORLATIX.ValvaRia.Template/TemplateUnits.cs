namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// Unit of a template column's values. UNDEFINED and DEFAULT name no unit of their own: the
    /// template's system of units applies.
    /// </summary>
    public enum TemplateUnits
    {
        UNDEFINED = 0,
        DEFAULT,
        MILLI_METERS,
        CENTI_METERS,
        DECI_METERS,
        METERS,
        KILO_METERS,
        INCH,
        FEET,
        YARD,
        MILE,
    }
}
