#pragma warning disable 1591

namespace LorlaRel.NDK
{
  /// <summary>
  /// Class for RTTI.
  /// </summary>
  public class Unit_GisLayerKML {

    /// <summary>
    /// Register layer types.
    /// </summary>
    public static void SelfRegisterLayer()
    {
      // Registers both extensions under one entry, so .kml and .kmz files open as local vector
      // layers; the numeric argument 7 and the flag are passed as given.
      __Global.RegisterLayer(
        "DK-KML", "Google Earth Keyhole Markup Language", DRAROVEL_LayerKML.MetaClass.Instance, ".kml;.kmz",
        DRAROVEL_RegisteredLayerType.Vector, DRAROVEL_RegisteredFormatType.Local, 7, true
      );
    }

    #region Private

    /// <summary>
    /// Initialization section.
    /// </summary>
    public Unit_GisLayerKML()
    {
      // Constructing an instance registers the format, so creating it twice calls RegisterLayer
      // twice.
      SelfRegisterLayer();
    }


    #endregion //Private

  } // Unit_GisLayerKML

} // namespace LorlaRel.NDK
