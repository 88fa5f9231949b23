using System.Drawing;

namespace TORLATIX.App.ValvaRia.VX.Properties
{
    /// <summary>The program's own images, taken from the shared button images.</summary>
    internal static partial class Resources
    {
        internal static Bitmap Save_32x32 => (Bitmap)global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Save");

        internal static Bitmap icon_2_abbrechen => (Bitmap)global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Cancel");
    }
}
