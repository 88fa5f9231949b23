/*
 * Supplies fixed folder and entry names as static get-only properties; each read returns the same
 * string literal.
 */
namespace ValvaRia.Draw
{
    internal static class ProjectStructure
    {
        public static string ImageFolder => "background";
        public static string GraphicFolder => "shapes";
        public static string PageShapes => "pageShapes";
        public static string PageBackground => "pageBackground";
        public static string DefaultPageName => "Page1";
    }
}
