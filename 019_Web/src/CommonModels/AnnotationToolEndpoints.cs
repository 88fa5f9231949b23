/*
 * Relative paths for image section and manhole calls under web/image.
 */
namespace Web.CommonModels
{
    public static class AnnotationToolEndpoints
    {
        public const string WebImageSection = "web/image/section";
        public const string WebImageManhole = "web/image/manhole";
    }
}
