namespace LorlaRel.NDK
{
	/// <summary>
	///   A geographic (latitude, longitude) coordinate system with its angular units.
	/// </summary>
	public partial class DRAROVEL_CSGeographicCoordinateSystem : DRAROVEL_CSCoordinateSystem
	{
		public DRAROVEL_CSGeographicCoordinateSystem( int _epsg, string _name, string _wkt, DRAROVEL_CSUnits _units )
			: base( _epsg, _name, _wkt )
		{
			Units = _units;
		}

		public DRAROVEL_CSUnits Units { get; }
	}
}
