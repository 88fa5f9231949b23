namespace LorlaRel.NDK.Properties
{
  /// <summary>
  ///   The print preview's toolbar pictures, read from the same embedded resources as the others.
  ///   None ships with these sources: a picture that is not embedded reads as a blank one in the
  ///   toolbar's transparent colour (Fuchsia), so the preview form opens with plain buttons.
  /// </summary>
  internal partial class Resources
  {
    private static System.Drawing.Bitmap bitmap( string _name )
    {
      try { return (System.Drawing.Bitmap)ResourceManager.GetObject( _name ) ; }
      catch ( System.Resources.MissingManifestResourceException )
      {
        var bmp = new System.Drawing.Bitmap( 16, 16 ) ;
        using ( var g = System.Drawing.Graphics.FromImage( bmp ) ) g.Clear( System.Drawing.Color.Fuchsia ) ;
        return bmp ;
      }
    }

    internal static System.Drawing.Bitmap DRAROVEL_PRINTPREVIEW_PRINT      => bitmap( "DRAROVEL_PRINTPREVIEW_PRINT" ) ;
    internal static System.Drawing.Bitmap DRAROVEL_PRINTPREVIEW_PRINTSETUP => bitmap( "DRAROVEL_PRINTPREVIEW_PRINTSETUP" ) ;
    internal static System.Drawing.Bitmap DRAROVEL_PRINTPREVIEW_PREVPAGE   => bitmap( "DRAROVEL_PRINTPREVIEW_PREVPAGE" ) ;
    internal static System.Drawing.Bitmap DRAROVEL_PRINTPREVIEW_NEXTPAGE   => bitmap( "DRAROVEL_PRINTPREVIEW_NEXTPAGE" ) ;
    internal static System.Drawing.Bitmap DRAROVEL_PRINTPREVIEW_HELP       => bitmap( "DRAROVEL_PRINTPREVIEW_HELP" ) ;
  }
}
