#pragma warning disable 0219, 0105

namespace LorlaRel.NDK
{
    using LorlaRel.NDK;
        

/// <summary>
/// Registers the TAB vector format with the layer registry so files with the ".tab" extension are
/// recognised and opened as local vector layers.
/// </summary>
public class Unit_GisLayerTAB
    {
        /// <summary>
        /// Register another file in DK TAB format.
        /// </summary>
        public static void SelfRegisterLayer()
       {
            // The registration binds the ".tab" extension to DRAROVEL_LayerTAB and marks it as a local
            // vector format.
            LorlaRel.NDK.DRAROVEL_Utils.RegisterLayer( "DK-TAB", "MapInfo Native Format", DRAROVEL_LayerTAB.MetaClass.Instance,
                    ".tab", DRAROVEL_RegisteredLayerType.Vector, DRAROVEL_RegisteredFormatType.Local, 7, true );
        }
    }
}
#pragma warning restore 0219, 0105
