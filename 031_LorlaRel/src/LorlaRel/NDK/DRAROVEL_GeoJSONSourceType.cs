namespace LorlaRel.NDK
{
    /// <summary>
    ///   Where a JSON layer reads its text from.
    /// </summary>
    public enum DRAROVEL_GeoJSONSourceType
    {
        Unknown,
        File,
        Service,
        Stream,
        Text
    }
}
