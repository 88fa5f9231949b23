/*
 * Wraps one value as a double-quoted command-line argument, escaping quotes and backslashes so
 * that a Windows-style argument parser reads the value back unchanged.
 */
using System.Text;

namespace ValvaRia.Spirallo;

internal static class SpiralloCommandLineArgument
{
    public static string Quote(string value)
    {
        var builder = new StringBuilder("\"");
        int backslashes = 0;
        // A null value is treated as empty, giving "". Backslashes are held until the next
        // character arrives. Before a quote, each held backslash is doubled and one more escapes
        // the quote, so a\"b becomes "a\\\"b". Before any other character, they are kept as they
        // are.
        foreach (char c in value ?? string.Empty)
        {
            if (c == '\\')
            {
                backslashes++;
                continue;
            }
            if (c == '"')
            {
                builder.Append('\\', backslashes * 2 + 1);
            }
            else
            {
                builder.Append('\\', backslashes);
            }
            builder.Append(c);
            backslashes = 0;
        }
        // Trailing backslashes are doubled because the closing quote follows them.
        builder.Append('\\', backslashes * 2);
        builder.Append('"');
        return builder.ToString();
    }
}
