/*
 * Holds the string constants that name configuration sections and keys, so drawing objects and
 * their settings store agree on spelling. Callers pass a section constant and a key constant
 * together to the IGDIObjectConfiguration Get and Set methods; for example, GDIViewDirection reads
 * its circle size with GetInt(sViewDirection, kSize, 60). Because several key names are reused
 * across sections, a key only identifies a value together with its section.
 */
namespace ValvaRia.VideoOverlay
{
    public static class GDIObjectSettings
    {
        public const string DocumentName = "VCR_GDIObjects";

        // Section names for each GDI object type
        public const string sViewDirection = "GDIViewDirection";
        public const string sArrow = "GDIArrow";
        public const string sCrosshair = "GDICrosshair";
        public const string sImage = "GDIImage";
        public const string sCameras = "Cam";

        // GDIViewDirection keys
        public const string kSymbolType = "SymbolType";
        public const string kWriteValuesAsText = "WriteValuesAsText";
        public const string kUseBackColor = "UseBackColor";
        public const string kTextPosition = "TextPosition";
        public const string kMarkerAngle = "MarkerAngle";
        public const string kZeroPositionRange = "ZeroPositionRange";
        public const string kDrawTextBorder = "DrawTextBorder";
        public const string kTextOffsetX = "TextOffsetX";
        public const string kTextOffsetY = "TextOffsetY";
        public const string kShowVideoBottom = "ShowVideoBottom";

        // GDIArrow keys
        public const string kSolidArrowHead = "SolidArrowHead";
        public const string kArrowheadAngle = "ArrowheadAngle";
        public const string kArrowheadSize = "ArrowheadSize";

        // GDICrosshair keys
        public const string kWidth = "Width";
        public const string kHeight = "Height";
        public const string kPipeDiameter = "PipeDiameter";
        public const string kMarkerScale = "MarkerScale";
        public const string kCameraName = "CameraName";

        // GDIImage keys
        public const string kFilename = "Filename";

        // Camera keys (with index)
        public const string kPicWidth = "PicWidth";
        public const string kPicHeight = "PicHeight";
        public const string kDistance = "Distance";
        public const string kOffset = "Offset";

        // Shared keys
        public const string kSize = "Size";
        public const string kFontSize = "FontSize";
        public const string kOutline = "Outline";
    }
}
