/*
 * Bundles a point, an extent and a number into one record.
 */
namespace Internal
{
	internal class PointExtentInfo
	{
		public LorlaRel.NDK.DRAROVEL_Point Point;

		public LorlaRel.NDK.DRAROVEL_Extent Extent;

		public int Number;
	}
}
