namespace TORLATIX.Licensing.WebModels.Extensions
{
    /// <summary>
    /// Size texts for licence descriptions. The formatting itself lives once, in 019_Web's
    /// Web.CommonModels.Extensions.LongExtensions, whose file this project compiles (see the csproj).
    /// </summary>
    public static class LongExtensions
    {
        public static string ToSizeString(this long byteCount) => Web.CommonModels.Extensions.LongExtensions.ToSizeString(byteCount);
    }
}
