namespace LorlaRel.NDK
{
    /// <summary>How the values of a pixel band are stored.</summary>
    public enum DRAROVEL_PixelBandCoding
    {
        Unsigned,
        Signed,
        Float
    }
}
