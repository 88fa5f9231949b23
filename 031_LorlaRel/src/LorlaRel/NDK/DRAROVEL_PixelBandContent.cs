namespace LorlaRel.NDK
{
    /// <summary>What the values of a pixel band stand for.</summary>
    public enum DRAROVEL_PixelBandContent
    {
        Unknown,
        Red,
        Green,
        Blue,
        Alpha,
        Gray,
        Index,
        Height
    }
}
