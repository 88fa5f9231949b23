namespace Internal
{
  /// <summary>
  ///   Obfuscator hooks left in the translated code. They only mark the places they stand in;
  ///   nothing is decoded or set up here.
  /// </summary>
  internal static class gSk
  {
    internal static void t6mT()
    {
    }

    internal static void StyleKit()
    {
    }
  }
}
