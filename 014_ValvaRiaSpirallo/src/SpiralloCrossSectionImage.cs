/*
 * Carries a rendered outline bitmap, the requested distance, and the factor from pixels back to
 * source units.
 */
namespace ValvaRia.Spirallo
{
    public class SpiralloCrossSectionImage
    {
        public double Distance { get; set; }

        public System.Drawing.Bitmap Bitmap { get; set; }

        public double PixelToProjectUnit { get; set; }
    }
}
