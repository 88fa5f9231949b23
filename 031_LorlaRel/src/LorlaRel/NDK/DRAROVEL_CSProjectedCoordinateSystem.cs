namespace LorlaRel.NDK
{
	/// <summary>
	///   A projected (plane) coordinate system with its linear units.
	/// </summary>
	public partial class DRAROVEL_CSProjectedCoordinateSystem : DRAROVEL_CSCoordinateSystem
	{
		public DRAROVEL_CSProjectedCoordinateSystem( int _epsg, string _name, string _wkt, DRAROVEL_CSUnits _units )
			: base( _epsg, _name, _wkt )
		{
			Units = _units;
		}

		public DRAROVEL_CSUnits Units { get; }
	}
}
