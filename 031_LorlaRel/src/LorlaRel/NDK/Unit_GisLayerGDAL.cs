/*
 * Registers a layer type named "GDAL" in the global registry as a local pixel format, built from
 * DRAROVEL_LayerGDAL's shared MetaClass instance.
 */
namespace LorlaRel.NDK
{
    public class Unit_GisLayerGDAL
    {
        public static void SelfRegisterLayer()
        {
            // Extensions are passed as one semicolon-separated string that includes ".*".
            __Global.RegisterLayer("GDAL", "GDAL Wrapper for raster formats", DRAROVEL_LayerGDAL.MetaClass.Instance, ".*;.ttkps;.ttklayer", LorlaRel.NDK.DRAROVEL_RegisteredLayerType.Pixel, LorlaRel.NDK.DRAROVEL_RegisteredFormatType.Local, 3, 200, false);
        }

        public Unit_GisLayerGDAL()
        {
            dz.M7xdy9o0nyDgeRAAAy();
            dz.Internal.gSk.t6mT();
        }
    }
}
