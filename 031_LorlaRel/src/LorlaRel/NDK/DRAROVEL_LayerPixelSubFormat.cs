namespace LorlaRel.NDK
{
  /// <summary>
  ///   One storage variant a pixel layer can write: pixel format, whether it is gray scale, the
  ///   sub-format, the compression and its level.
  /// </summary>
  public class DRAROVEL_LayerPixelSubFormat
  {
    public DRAROVEL_PixelFormat     PixelFormat ;
    public bool                     GrayScale ;
    public DRAROVEL_PixelSubFormat  Subformat ;
    public DRAROVEL_CompressionType Compression ;
    public int                      CompressionLevel ;

    public DRAROVEL_LayerPixelSubFormat( DRAROVEL_PixelFormat _pixelformat, bool _grayscale,
                                         DRAROVEL_PixelSubFormat _subformat,
                                         DRAROVEL_CompressionType _compression, int _level )
    {
      PixelFormat      = _pixelformat ;
      GrayScale        = _grayscale ;
      Subformat        = _subformat ;
      Compression      = _compression ;
      CompressionLevel = _level ;
    }

    /// <summary>
    ///   Sub-format of a layer that declares no capabilities: uncompressed ARGB.
    /// </summary>
    public static DRAROVEL_LayerPixelSubFormat DefaultSubFormat()
    {
      return new DRAROVEL_LayerPixelSubFormat( DRAROVEL_PixelFormat.ARGB, false,
                                               DRAROVEL_PixelSubFormat.None,
                                               DRAROVEL_CompressionType.None, 0 ) ;
    }
  }
}
