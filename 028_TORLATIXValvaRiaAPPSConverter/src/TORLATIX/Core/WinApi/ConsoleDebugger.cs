using System;
using System.Drawing;

namespace TORLATIX.Core.WinApi
{
  /// <summary>
  /// Debug output of long runs to the console, in colour.
  /// </summary>
  public static class ConsoleDebugger
  {
    public static void Open(bool clear, string title)
    {
      if (clear)
        Console.Clear();
      WriteSpecial(title, Color.Black);
    }

    public static void Close(bool wait)
    {
      WriteSpecial("--- end ---", Color.Black);
      if (wait)
        Console.ReadLine();
    }

    /// <summary>Writes a line in the console colour nearest to the given colour.</summary>
    public static void WriteSpecial(string text, Color color)
    {
      ConsoleColor previous = Console.ForegroundColor;
      Console.ForegroundColor = Nearest(color);
      Console.WriteLine(text);
      Console.ForegroundColor = previous;
    }

    private static ConsoleColor Nearest(Color color)
    {
      if (color.R > 128 && color.G < 100 && color.B < 100) return ConsoleColor.Red;
      if (color.G > 100 && color.R < 100 && color.B < 100) return ConsoleColor.Green;
      if (color.B > 128 && color.R < 100 && color.G < 100) return ConsoleColor.Blue;
      return ConsoleColor.Gray;
    }
  }
}
