//===========================================================================
//
//                                 LorlaRel NDK
//                        Numeric value with max and min
//
//===========================================================================

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK.WinForms {
  /// <summary>
  ///    Interface for ValueValidator
  /// </summary>
  public interface IGIS_ValueValidator {
    /// <summary>
    ///   Precision.
    /// </summary>
    int Precision { get; set; }
    /// <summary>
    ///   Minimum value.
    /// </summary>
    double MinVal { get; set; }
    /// <summary>
    ///   Maximum value.
    /// </summary>
    double MaxVal { get; set; }
    /// <summary>
    ///   Value to be validated.
    /// </summary>
    double Value  { get; set; }
    /// <summary>
    ///   Setup MinVal.
    /// </summary>
    /// <param name="_value">
    ///   New value.
    /// </param>
    void fset_MinVal( double _value);
    /// <summary>
    ///   Read MinVal.
    /// </summary>
    /// <returns>
    ///   Minimum value.
    /// </returns>
    double fget_MinVal();
    /// <summary>
    ///   Setup MaxVal.
    /// </summary>
    /// <param name="_value">
    ///   New value.
    /// </param>
    void fset_MaxVal( double _value);
    /// <summary>
    ///   Read MaxVal.
    /// </summary>
    /// <returns>
    ///   Maximum value.
    /// </returns>
    double fget_MaxVal();
    /// <summary>
    ///   Read Value.
    /// </summary>
    /// <returns>
    ///   Value to be validated.
    /// </returns>
    double fget_Value();
    /// <summary>
    ///   Setup Value.
    /// </summary>
    /// <param name="_value">
    ///   New value.
    /// </param>
    void fset_Value( double _value);
    /// <summary>
    ///   Setup Precision.
    /// </summary>
    /// <param name="_value">
    ///   New value.
    /// </param>
    void fset_Precision( int _value);
    /// <summary>
    ///   Read Precision.
    /// </summary>
    /// <returns>
    ///   Precision.
    /// </returns>
    int fget_Precision( );
    /// <summary>
    ///   Check if value is valid.
    /// </summary>
    /// <returns>
    ///   Returns true if Value is not outside range limits.
    /// </returns>
    bool Valid( );
  }
}
