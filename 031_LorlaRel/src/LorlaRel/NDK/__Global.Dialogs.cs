namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>
    ///   True when the resource language is written right to left (the dialogs then mirror
    ///   their layout). No string table ships (see _rsrc), so the texts are left to right.
    /// </summary>
    public static bool _rsbidi()
    {
      return false ;
    }
  }
}
