using System.Linq;
using System.Windows.Controls;
using ValvaRia.Draw.Core;

namespace ValvaRia.Draw.Extensions
{
    /// <summary>
    /// The page grid holds the background image and the drawing canvas on top of it.
    /// </summary>
    public static class GridExtensions
    {
        public static DrawingCanvas GetCanvas(this Grid grid)
        {
            return grid?.Children.OfType<DrawingCanvas>().FirstOrDefault();
        }

        public static Image GetBackgroundImage(this Grid grid)
        {
            return grid?.Children.OfType<Image>().FirstOrDefault();
        }
    }
}
