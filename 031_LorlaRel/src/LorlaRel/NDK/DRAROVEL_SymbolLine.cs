namespace LorlaRel.NDK
{
  /// <summary>
  ///   A line symbol: drawn as dashes by its gap pattern (DRAROVEL_SymbolLineHelper).
  /// </summary>
  public abstract class DRAROVEL_SymbolLine : DRAROVEL_SymbolAbstract
  {
    /// <summary>
    ///   Dash pattern: lengths drawn and skipped in turn; positive values are twips, others
    ///   multiples of the symbol size.
    /// </summary>
    protected internal new int[] markerGap ;

    protected DRAROVEL_SymbolLine( string _name ) : base( _name )
    {
    }
  }

}
