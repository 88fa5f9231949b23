namespace LorlaRel.NDK
{
  /// <summary>
  ///   A control (scale bar, north arrow, legend) that a print layout draws: it paints itself
  ///   into the page bitmap and can be copied for the time of printing.
  /// </summary>
  public interface IGIS_PrintableControl
  {
    /// <summary>Name the print template refers to the control by.</summary>
    string fget_InternalName() ;

    /// <summary>Sets the name the print template refers to the control by.</summary>
    void fset_InternalName( string _value ) ;

    /// <summary>Draws the control into _bitmap at the bitmap's size.</summary>
    void PrintBmp( DRAROVEL_Bitmap _bitmap ) ;

    /// <summary>Makes a hidden copy of the control to print from.</summary>
    IGIS_PrintableControl CreateCopy() ;

    /// <summary>Releases a copy made by CreateCopy.</summary>
    void FreeCopy( IGIS_PrintableControl _control ) ;
  }
}
