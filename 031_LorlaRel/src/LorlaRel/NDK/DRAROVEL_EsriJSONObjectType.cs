namespace LorlaRel.NDK
{
    /// <summary>
    ///   Geometry kind of an Esri JSON feature set, read from its "geometryType" member.
    /// </summary>
    public enum DRAROVEL_EsriJSONObjectType
    {
        Unknown,
        Point,
        MultiPoint,
        Polyline,
        Polygon
    }
}
