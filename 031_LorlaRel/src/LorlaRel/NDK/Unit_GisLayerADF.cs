/*
 * Registers the ADF layer meta class as a local grid format for files ending in .adf.
 */
namespace LorlaRel.NDK
{
	using LorlaRel.RTL;
	public class Unit_GisLayerADF
	{
		public static void SelfRegisterLayer()
		{
			__Global.RegisterLayer("DK-ADF", "Arcinfo Binary Grid", DRAROVEL_LayerADF.MetaClass.Instance, ".adf", DRAROVEL_RegisteredLayerType.Grid, DRAROVEL_RegisteredFormatType.Local, 1, true);
		}
	}
}
