namespace LorlaRel.NDK
{
	/// <summary>
	///   A unit of a coordinate system, identified by its EPSG code.
	/// </summary>
	public partial class DRAROVEL_CSUnits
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

		/// <summary>
		///   _value metres as text in these units ("12.5 m"); _precise keeps two decimals, else
		///   none. The metric and imperial units (904201, 904202) take m or km, ft or mi by size.
		/// </summary>
		public string AsLinear( double _value, bool _precise )
		{
			string fmt = _precise ? "0.##" : "0";
			double v;
			string unit;
			switch ( EPSG )
			{
				case 904201:
					if ( System.Math.Abs( _value ) >= 1000 ) { v = _value / 1000; unit = "km"; }
					else { v = _value; unit = "m"; }
					break;
				case 904202:
					if ( System.Math.Abs( _value ) >= 1609.344 ) { v = _value / 1609.344; unit = "mi"; }
					else { v = _value / 0.3048; unit = "ft"; }
					break;
				default:
					v = Factor != 0 ? _value / Factor : _value;
					unit = Name;
					break;
			}
			return v.ToString( fmt, System.Globalization.CultureInfo.InvariantCulture ) + " " + unit;
		}
	}
}
