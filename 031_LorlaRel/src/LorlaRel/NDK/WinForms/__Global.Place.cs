namespace LorlaRel.NDK.WinForms
{
  public static partial class __Global
  {
    /// <summary>
    ///   Places _control like PlaceControl with a width, keeping the width it has.
    /// </summary>
    public static void PlaceControl( System.Windows.Forms.RightToLeft _rightToLeft,
                                     System.Windows.Forms.Control _previousControl,
                                     System.Windows.Forms.Control _control,
                                     System.Int32 _offset )
    {
      System.Int32 width = _control.Width ;
      PlaceControl( _rightToLeft, _previousControl, _control, _offset, width ) ;
      // PlaceControl widens a label by its text padding; the width given here is kept as it is
      if ( _control.Width != width )
      {
        System.Int32 right = _control.Left + _control.Width ;
        bool toLeft = ( _rightToLeft == System.Windows.Forms.RightToLeft.Yes ) ? _offset >= 0 : _offset < 0 ;
        _control.Width = width ;
        if ( toLeft )
          _control.Left = right - width ;
      }
    }
  }
}
