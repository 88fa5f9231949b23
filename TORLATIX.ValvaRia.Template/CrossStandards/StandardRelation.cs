namespace TORLATIX.ValvaRia.Template.CrossStandards
{
    /// <summary>
    /// How the templates and catalogs of a source relate to those of a target.
    /// </summary>
    public enum StandardRelation
    {
        /// <summary>No relation: the data cannot be merged.</summary>
        NONE = 0,
        /// <summary>The same templates and catalogs.</summary>
        SAME,
        /// <summary>Other templates or catalogs of the same standard.</summary>
        SAME_STANDARD,
        /// <summary>A standard the configuration allows to merge into the target's standard.</summary>
        CROSS_STANDARD,
    }
}
