namespace LorlaRel.NDK
{
	public partial class DRAROVEL_CSProjectedCoordinateSystem
	{
		/// <summary>
		///   Extent, in WGS 84 geographic radians, where the system is valid; the systems carry
		///   no area of use, so the whole world.
		/// </summary>
		public DRAROVEL_Extent ValidityExtentWGS
		{
			get { return __Global.GisExtent( -System.Math.PI, -System.Math.PI / 2, System.Math.PI, System.Math.PI / 2 ); }
		}
	}
}
