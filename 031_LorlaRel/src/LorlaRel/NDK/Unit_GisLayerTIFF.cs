/*
 * Registers the TIFF layer class with the global registry for local .tif and .tiff files, once as
 * a pixel layer and once as a grid layer.
 */
namespace LorlaRel.NDK
{
    public class Unit_GisLayerTIFF
    {
        public static void SelfRegisterLayer()
        {
            __Global.RegisterLayer("DK-TIFF", "Tag Image File Format", DRAROVEL_LayerTIFF.MetaClass.Instance, ".tif;.tiff", DRAROVEL_RegisteredLayerType.Pixel, DRAROVEL_RegisteredFormatType.Local, 7, true);
            // Only the layer type differs from the previous call, so one metaclass handles both
            // kinds of TIFF data.
            __Global.RegisterLayer("DK-TIFF", "Tag Image File Format", DRAROVEL_LayerTIFF.MetaClass.Instance, ".tif;.tiff", DRAROVEL_RegisteredLayerType.Grid, DRAROVEL_RegisteredFormatType.Local, 7, true);
        }
    }
}
