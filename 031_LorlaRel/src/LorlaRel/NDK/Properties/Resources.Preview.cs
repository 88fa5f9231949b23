namespace LorlaRel.NDK.Properties
{
  /// <summary>
  ///   The print preview's toolbar pictures, read from the same embedded resources as the others
  ///   (none ships with these sources, so reading one fails with MissingManifestResourceException).
  /// </summary>
  internal partial class Resources
  {
    private static System.Drawing.Bitmap bitmap( string _name ) { return (System.Drawing.Bitmap)ResourceManager.GetObject( _name ) ; }

    internal static System.Drawing.Bitmap DRAROVEL_PRINTPREVIEW_PRINT      => bitmap( "DRAROVEL_PRINTPREVIEW_PRINT" ) ;
    internal static System.Drawing.Bitmap DRAROVEL_PRINTPREVIEW_PRINTSETUP => bitmap( "DRAROVEL_PRINTPREVIEW_PRINTSETUP" ) ;
    internal static System.Drawing.Bitmap DRAROVEL_PRINTPREVIEW_PREVPAGE   => bitmap( "DRAROVEL_PRINTPREVIEW_PREVPAGE" ) ;
    internal static System.Drawing.Bitmap DRAROVEL_PRINTPREVIEW_NEXTPAGE   => bitmap( "DRAROVEL_PRINTPREVIEW_NEXTPAGE" ) ;
    internal static System.Drawing.Bitmap DRAROVEL_PRINTPREVIEW_HELP       => bitmap( "DRAROVEL_PRINTPREVIEW_HELP" ) ;
  }
}
