namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>True when _a and _b are objects of the same class.</summary>
    public static bool IsSameType( object _a, object _b )
    {
      return _a != null && _b != null && _a.GetType() == _b.GetType() ;
    }

    /// <summary>
    ///   Prepares the library's texts for the current language before a control shows any: runs
    ///   the one-time initialisation of the library.
    /// </summary>
    public static void SelfLocalizeStrings()
    {
      _requreInit( null ) ;
    }
  }
}
