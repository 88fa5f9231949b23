namespace Internal
{
    /// <summary>
    /// Kind of a drawing entity, one for each entity class.
    /// </summary>
    internal enum EntityType
    {
        Unknown,
        Line,
        Arc,
        Circle,
        Ellipse,
        Face,
        FlaggedFace,
        PointList,
        PointsText,
        Polyline,
        Spline,
        ThreePoint,
        Mesh,
        Block
    }
}
