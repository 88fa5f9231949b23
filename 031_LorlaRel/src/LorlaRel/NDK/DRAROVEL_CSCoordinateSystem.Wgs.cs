namespace LorlaRel.NDK
{
	public partial class DRAROVEL_CSCoordinateSystem
	{
		/// <summary>Point _ptg of this system in WGS 84 (radians).</summary>
		public DRAROVEL_Point ToWGS( DRAROVEL_Point _ptg )
		{
			var p = new DRAROVEL_Point3D( _ptg.X, _ptg.Y, 0, 0 );
			ToWGS3D_Ref( ref p );
			return new DRAROVEL_Point( p.X, p.Y );
		}
	}
}
