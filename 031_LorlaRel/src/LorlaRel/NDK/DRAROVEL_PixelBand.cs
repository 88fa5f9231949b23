namespace LorlaRel.NDK;


using LorlaRel.RTL;

/// <summary>
/// Describes one band of a pixel layer. Its properties are read-only outside this assembly.
/// </summary>
public class DRAROVEL_PixelBand : DRAROVEL_Object
{
    internal DRAROVEL_PixelBandContent contentData;
    internal DRAROVEL_PixelBandCoding codingData;
    internal uint skipBeforeBits;
    internal uint validBitCount;
    internal uint skipAfterBits;

    /// <summary>
    ///   Bands content.
    /// </summary>
    public DRAROVEL_PixelBandContent Content { get { return contentData; } }

    /// <summary>
    ///   Bands content.
    /// </summary>
    public DRAROVEL_PixelBandCoding Coding { get { return codingData; } }

    /// <summary>
    ///   Skip count of bits for valid band values.
    /// </summary>
    public uint SkipBefore { get { return skipBeforeBits; } }

    /// <summary>
    ///   Count of valid band bits.
    /// </summary>
    public uint ValidBits { get { return validBitCount; } }

    /// <summary>
    ///   Skip count of bits for future use.
    /// </summary>
    public uint SkipAfter { get { return skipAfterBits; } }

    /// <summary>
    /// The bit counts stay zero until assembly code sets them.
    /// </summary>
    public DRAROVEL_PixelBand() : base()
    {
    }
}
