namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>
    ///   Licence check of the enterprise layers (SQL Server, SDE, GeoMedia and libpq layers, the
    ///   libpq pixel store), run when such a layer is set up: no enterprise licence can be
    ///   recognised in this build (the licensing module refuses), so the layer is refused.
    /// </summary>
    /// <exception cref="EGIS_Exception">
    ///   GIS_RS_ERR_NOTLICENSED, naming the class of _obj
    /// </exception>
    public static void EnableEnterprise( object _obj )
    {
      throw new EGIS_Exception( _rsrc( GIS_RS_ERR_NOTLICENSED ),
                                _obj == null ? "" : _obj.GetType().Name, 0 ) ;
    }
  }
}
