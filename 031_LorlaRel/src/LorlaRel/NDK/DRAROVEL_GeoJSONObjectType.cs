namespace LorlaRel.NDK
{
    /// <summary>
    ///   Kind of a GeoJSON, TopoJSON or CityJSON object, read from its "type" member.
    /// </summary>
    public enum DRAROVEL_GeoJSONObjectType
    {
        Unknown,
        Point,
        LineString,
        Polygon,
        MultiPoint,
        MultiLineString,
        MultiPolygon,
        GeometryCollection,
        Feature,
        FeatureCollection,
        Topology,
        CityJSON,
        MultiSurface,
        CompositeSurface,
        Solid,
        MultiSolid,
        CompositeSolid
    }
}
