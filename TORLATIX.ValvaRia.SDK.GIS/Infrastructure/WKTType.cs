namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure
{
    /// <summary>
    /// Geometry kind of a WKT shape; the aliases are the other spellings callers use.
    /// </summary>
    public enum WKTType
    {
        /// <summary>One point, e.g. a node position.</summary>
        POINT = 0,
        Point = POINT,
        Position = POINT,

        /// <summary>Unconnected points, e.g. measured points.</summary>
        MULTIPOINT = 1,
        Points = MULTIPOINT,

        /// <summary>A connected line, e.g. a section course.</summary>
        LINESTRING = 2,
        LineString = LINESTRING,
    }
}
