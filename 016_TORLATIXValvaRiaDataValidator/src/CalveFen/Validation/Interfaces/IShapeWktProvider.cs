namespace CalveFen.Validation.Interfaces
{
    /// <summary>
    /// Measures shapes given as well-known text.
    /// </summary>
    public interface IShapeWktProvider
    {
        double Get2DLength(string wkt);

        double Get3DLength(string wkt);

        decimal? GetX(string wkt);

        decimal? GetY(string wkt);

        decimal? GetZ(string wkt);
    }
}
