namespace LorlaRel.NDK
{
  /// <summary>
  ///   Band definition of a pixel layer in its text form (comma-delimited start, step, skip,
  ///   no-data, actual bits, all bits, cell matrix and RLE values); empty when the layer's own
  ///   band metadata is used.
  /// </summary>
  public class DRAROVEL_PixelBandsDefinition : DRAROVEL_Object
  {
    internal string FDefinition = "" ;

    /// <summary>
    ///   Takes the definition from its text form.
    /// </summary>
    public void FromString( string _text )
    {
      FDefinition = _text ?? "" ;
    }

    public override string ToString()
    {
      return FDefinition ;
    }
  }
}
