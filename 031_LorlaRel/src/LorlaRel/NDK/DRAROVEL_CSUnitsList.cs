using System;
using System.Collections.Generic;
using System.Linq;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Catalogue of the coordinate system units, by EPSG code.
	/// </summary>
	public partial class DRAROVEL_CSUnitsList
	{
		private readonly Dictionary<int, DRAROVEL_CSUnits> _units = new Dictionary<int, DRAROVEL_CSUnits>();

		public DRAROVEL_CSUnitsList()
		{
			Add( 9001, "metre", DRAROVEL_CSUnitsType.Linear, 1.0 );
			Add( 9002, "foot", DRAROVEL_CSUnitsType.Linear, 0.3048 );
			Add( 9003, "US survey foot", DRAROVEL_CSUnitsType.Linear, 1200.0 / 3937.0 );
			Add( 9030, "nautical mile", DRAROVEL_CSUnitsType.Linear, 1852.0 );
			Add( 9036, "kilometre", DRAROVEL_CSUnitsType.Linear, 1000.0 );
			Add( 9101, "radian", DRAROVEL_CSUnitsType.Angular, 1.0 );
			Add( 9102, "degree", DRAROVEL_CSUnitsType.Angular, Math.PI / 180.0 );
			Add( 9105, "grad", DRAROVEL_CSUnitsType.Angular, Math.PI / 200.0 );
			// Lengths shown in the unit that suits their size: metres or kilometres, feet or miles.
			Add( 904201, "metric", DRAROVEL_CSUnitsType.Linear, 1.0 );
			Add( 904202, "imperial", DRAROVEL_CSUnitsType.Linear, 0.3048 );
		}

		/// <summary>
		///   The unit with the code, or null when the catalogue does not know it.
		/// </summary>
		public DRAROVEL_CSUnits ByEPSG( int _epsg ) =>
			_units.TryGetValue( _epsg, out var units ) ? units : null;

		/// <summary>
		///   The catalogued unit of the kind whose factor matches (relative tolerance 1e-9), or null.
		/// </summary>
		public DRAROVEL_CSUnits ByFactor( DRAROVEL_CSUnitsType _unitsType, double _factor ) =>
			_units.Values.FirstOrDefault( u => u.UnitsType == _unitsType
			                                   && Math.Abs( u.Factor - _factor ) <= 1e-9 * Math.Max( 1.0, Math.Abs( _factor ) ) );

		private void Add( int _epsg, string _name, DRAROVEL_CSUnitsType _unitsType, double _factor ) =>
			_units.Add( _epsg, new DRAROVEL_CSUnits( _epsg, _name, _unitsType, _factor ) );
	}
}
