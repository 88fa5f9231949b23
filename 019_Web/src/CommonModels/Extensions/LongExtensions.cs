using System;

namespace Web.CommonModels.Extensions;

public static class LongExtensions
{
    /// <summary>
    /// Formats in base 1024, for example 1536 gives "1.5KB". Negative sizes keep their sign, and -1
    /// means the size is unknown, so it gives an empty string.
    /// </summary>
    public static string ToSizeString(this long byteCount)
    {
        if (byteCount == -1)
            return string.Empty;//-1 means we could not retrieve the size (e.g. files with wrong permissions), 
                             //in those situations, we do not want to display anything

        string[] suf = { "B", "KB", "MB", "GB", "TB", "PB", "EB" }; //Longs run out around EB
        // Log of 0 is undefined, so zero is handled here.
        if (byteCount == 0)
            return "0" + suf[0];
        // long.MinValue overflows Math.Abs and throws.
        long bytes = Math.Abs(byteCount);
        int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
        //compute number of decimal places
        int decimalPlaces = place <= 2 ? 1 : 2; //1 -> MB and below, 2 -> GB and above
        // Rounding can push a value to 1024 without moving to the next unit, for example "1024KB".
        double num = Math.Round(bytes / Math.Pow(1024, place), decimalPlaces);
        return (Math.Sign(byteCount) * num) + suf[place];
    }

    /// <summary>
    /// Gives an empty string for null, otherwise the same result as the non-null overload.
    /// </summary>
    public static string ToSizeString(this long? byteCount)
    {
        if (byteCount != null)
            return ((long)byteCount).ToSizeString();

        return string.Empty;
    }
}
