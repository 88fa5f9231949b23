namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>
    ///   Licence check of a licensed control (scale bar, north arrow): no licence can be verified
    ///   in this build (the licensing module refuses), so the control is refused.
    /// </summary>
    public static void VerifyLicense( object _control )
    {
      throw new EGIS_Exception( _rsrc( GIS_RS_ERR_NOTLICENSED ),
                                _control == null ? "" : _control.GetType().Name, 0 ) ;
    }
  }
}
