namespace LorlaRel.NDK
{
    /// <summary>
    ///   Web protocol of a JSON service path.
    /// </summary>
    public enum DRAROVEL_GeoJSONProtocolType
    {
        Unknown,
        HTTP,
        HTTPS,
        FTP
    }
}
