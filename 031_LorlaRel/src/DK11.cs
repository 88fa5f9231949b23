/// <summary>
///   Obfuscator hook left in the translated code (global namespace, like dz): the print preview form
///   calls it first in its constructor, next to gSk.t6mT. It only marks the place it stands in;
///   nothing is decoded or set up.
/// </summary>
internal static class DK11
{
  internal static void Initialize()
  {
  }
}
