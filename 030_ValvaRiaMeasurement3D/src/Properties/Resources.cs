using System.Drawing;
using System.IO;

namespace ValvaRia.Measurement3D.Properties
{
    /// <summary>
    /// Images of the wizard, embedded from the Resources folder (blank placeholders until the
    /// real drawings are supplied).
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Lateral_Start_Angle_45 => Load("Lateral_Start_Angle_45.png");

        internal static Bitmap Lateral_Start_Angle_90 => Load("Lateral_Start_Angle_90.png");

        internal static Bitmap Lateral_Start_Angle_135 => Load("Lateral_Start_Angle_135.png");

        internal static Bitmap Lateral_Start_Angle_Free => Load("Lateral_Start_Angle_Free.png");

        private static Bitmap Load(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("ValvaRia.Measurement3D.Resources." + name))
            using (var image = Image.FromStream(stream))
            {
                // A copy, so the bitmap outlives the stream it was read from.
                return new Bitmap(image);
            }
        }
    }
}
