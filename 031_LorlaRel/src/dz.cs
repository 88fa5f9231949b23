/// <summary>
///   Obfuscator hook left in the translated code (global namespace, as the callers name it bare
///   from every namespace). It only marks the places it stands in; nothing is decoded or set up.
/// </summary>
internal static class dz
{
  internal static void M7xdy9o0nyDgeRAAAy()
  {
  }
}
