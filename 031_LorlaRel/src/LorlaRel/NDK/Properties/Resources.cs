namespace LorlaRel.NDK.Properties
{
  /// <summary>
  ///   The embedded resources of the library, read as "LorlaRel.NDK.Properties.Resources": the
  ///   viewer window's cursors and the north arrow pictures. No resource file is part of these
  ///   sources, so reading one fails with MissingManifestResourceException.
  /// </summary>
  internal partial class Resources
  {
    private static System.Resources.ResourceManager resourceMan ;

    internal static System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if ( resourceMan == null )
          resourceMan = new System.Resources.ResourceManager( "LorlaRel.NDK.Properties.Resources", typeof( Resources ).Assembly ) ;
        return resourceMan ;
      }
    }

    private static byte[] get( string _name ) { return (byte[])ResourceManager.GetObject( _name ) ; }

    internal static byte[] northarrow_arrow1    => get( "northarrow_arrow1" ) ;
    internal static byte[] northarrow_arrow2    => get( "northarrow_arrow2" ) ;
    internal static byte[] northarrow_needle1   => get( "northarrow_needle1" ) ;
    internal static byte[] northarrow_needle2   => get( "northarrow_needle2" ) ;
    internal static byte[] northarrow_needle3   => get( "northarrow_needle3" ) ;
    internal static byte[] northarrow_rose1     => get( "northarrow_rose1" ) ;
    internal static byte[] northarrow_rose2     => get( "northarrow_rose2" ) ;
    internal static byte[] northarrow_rose3     => get( "northarrow_rose3" ) ;
    internal static byte[] northarrow_disk1     => get( "northarrow_disk1" ) ;
    internal static byte[] northarrow_disk2     => get( "northarrow_disk2" ) ;
    internal static byte[] northarrow_disk3     => get( "northarrow_disk3" ) ;
    internal static byte[] northarrow_triangle1 => get( "northarrow_triangle1" ) ;
  }
}
