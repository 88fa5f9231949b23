namespace LorlaRel.NDK
{
	/// <summary>
	///   A unit of a coordinate system, identified by its EPSG code.
	/// </summary>
	public class DRAROVEL_CSUnits
	{
		public DRAROVEL_CSUnits( int _epsg, string _name, DRAROVEL_CSUnitsType _unitsType, double _factor )
		{
			EPSG = _epsg;
			Name = _name;
			UnitsType = _unitsType;
			Factor = _factor;
		}

		/// <summary>EPSG code; 0 for a unit the catalogue does not know.</summary>
		public int EPSG { get; }

		public string Name { get; }

		public DRAROVEL_CSUnitsType UnitsType { get; }

		/// <summary>Size of the unit in metres (linear) or radians (angular).</summary>
		public double Factor { get; }

		public override string ToString() => Name;
	}
}
