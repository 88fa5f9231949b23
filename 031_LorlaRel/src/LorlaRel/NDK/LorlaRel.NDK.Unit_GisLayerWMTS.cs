using LorlaRel.NDK ;

namespace LorlaRel.NDK
{
	// Provides layer classes for Protocol (URL) pixel-based layers

	/// <summary>
	/// Protocol Layer Connector.
	/// </summary>
	public class Unit_GisLayerWMTS
	{
		/// <summary>
		/// Call before opening any ".ttkwp" or ".ttklayer" file, so the toolkit can match those
		/// extensions to this pixel protocol layer.
		/// </summary>
		public static void SelfRegisterLayer()
		{
			__Global.RegisterLayer(               // register layer
			  "DK-TTKWP",
			  "Protocol Layer Connector",
			  LorlaRel.NDK.DRAROVEL_LayerWMTS.MetaClass.Instance,
			  ".ttkwp;.ttklayer",
			  LorlaRel.NDK.DRAROVEL_RegisteredLayerType.Pixel,
			  LorlaRel.NDK.DRAROVEL_RegisteredFormatType.Protocol,
			  1, false
			);
		}

	}

}
