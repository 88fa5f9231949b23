using TORLATIX.Core.Models.ValvaRiaDraw;

namespace ValvaRia.Draw.ViewModel
{
    /// <summary>
    /// State of the ribbon and the page list beside the canvas.
    /// </summary>
    public class RibbonData
    {
        /// <summary>
        /// Width of the page list, which is also the widest a thumbnail may be.
        /// </summary>
        public double PagesListWidth { get; set; } = 160;

        public double ThumbnailHeight { get; set; } = 120;

        /// <summary>
        /// The page shown on the canvas.
        /// </summary>
        public DrawPageSerializableModel CurrentPage { get; set; }
    }
}
