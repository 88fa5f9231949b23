/*
 * Window left, top, width and height, each readable and writable.
 */
namespace TORLATIX.LaserScan.Reporting
{
    public interface IWindowPosition
    {
        int wndLeft { get; set; }
        int wndTop { get; set; }
        int wndWidth { get; set; }
        int wndHeight { get; set; }
    }
}
