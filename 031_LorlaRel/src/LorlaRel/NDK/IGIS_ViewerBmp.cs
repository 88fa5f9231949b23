using System.Drawing;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   A viewer drawing into a bitmap: the bitmap, its size, and the tile of a larger drawing it
    ///   holds.
    /// </summary>
    public interface IGIS_ViewerBmp
    {
        object fget_Bitmap();

        DRAROVEL_Bitmap fget_GIS_Bitmap();

        Rectangle fget_TileRect();

        void fset_TileRect( Rectangle _val );

        int fget_Width();

        int fget_Height();
    }
}
