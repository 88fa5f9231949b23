using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace ValvaRia.SharedResources
{
  /// <summary>
  /// Button images of the converter, read from Resources/Buttons/32x32/NAME.png beside the
  /// program; an image that is not there is a blank 32x32 placeholder.
  /// </summary>
  public static class Resources
  {
    private static readonly Dictionary<string, Image> Cache = new Dictionary<string, Image>();

    public static Image ButtonIcon32x32(string name)
    {
      lock (Cache)
      {
        if (!Cache.TryGetValue(name, out var image))
        {
          string file = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Resources", "Buttons", "32x32", name + ".png");
          image = File.Exists(file) ? Image.FromFile(file) : new Bitmap(32, 32);
          Cache[name] = image;
        }
        return image;
      }
    }
  }
}
