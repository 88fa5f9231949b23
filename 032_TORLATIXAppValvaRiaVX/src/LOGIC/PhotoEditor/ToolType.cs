/*
 * Photo editor tools numbered 0 to 5, with ToolMax as the last value.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor
{
    public enum ToolType
    {
        None = 0,
        ToolPointer,
        ToolText,
        ToolPictureArrow,
        ToolPictureExclamation,
        ToolMax,
    };
}
