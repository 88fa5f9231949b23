namespace LorlaRel.NDK
{
  /// <summary>
  ///   3D view settings of a layer: how it shows (off, shapes, terrain).
  /// </summary>
  public class DRAROVEL_View3DParams
  {
    public DRAROVEL_3DLayerType Mode { get; set; } = DRAROVEL_3DLayerType.Shapes;
  }
}
