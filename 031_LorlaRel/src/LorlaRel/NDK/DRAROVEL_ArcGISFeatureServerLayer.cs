using System;
using System.ComponentModel;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Container to keep FeatureServer layer details.
  ///   Single item from Layers array from service metadata.
  /// </summary>
  public class DRAROVEL_ArcGISFeatureServerLayer : DRAROVEL_ObjectDisposable
  {
    #region protected
    /// <inheritdoc />
    protected internal override void doDestroy()
    {
      // DrawingInfo is the only field this layer frees. FreeObject takes an object reference, so
      // the field goes through a local and is written back afterwards.
      object info = DrawingInfo;
      __Global.FreeObject( ref info );
      DrawingInfo = (DRAROVEL_ParamsList)info;

      // The base teardown runs last, after the layer's own resources are released.
      base.doDestroy();
    }

    #endregion

    #region public
    /// <summary>
    ///   Layer identifier.
    /// </summary>
    public int Id;

    /// <summary>
    ///   Layer name.
    /// </summary>
    public String Name;

    /// <summary>
    ///   Layer description.
    /// </summary>
    public String Description;

    /// <summary>
    ///   Layer extent.
    /// </summary>
    public DRAROVEL_Extent  Extent;

    /// <summary>
    ///   Spatial reference identifier.
    /// </summary>
    public String Wkid;

    /// <summary>
    ///   Geometry type.
    /// </summary>
    public String GeometryType;

    /// <summary>
    ///   Layer path.
    /// </summary>
    public String Path;

    /// <summary>
    ///   Drawing information.
    /// </summary>
    public DRAROVEL_ParamsList  DrawingInfo;
    #endregion
  }
}
