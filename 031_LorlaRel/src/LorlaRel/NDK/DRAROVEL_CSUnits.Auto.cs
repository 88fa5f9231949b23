namespace LorlaRel.NDK
{
	public partial class DRAROVEL_CSUnits
	{
		/// <summary>
		///   The unit that suits length _value (given in this unit, returned in the chosen one):
		///   for "metric" metres or kilometres, for "imperial" feet or miles; any other unit is kept.
		///   _precise is passed on by callers that show exact lengths; it does not change the choice.
		/// </summary>
		public DRAROVEL_CSUnits AutoSelect( bool _precise, ref double _value )
		{
			var list = DRAROVEL_Utils.CSUnitsList;
			if ( EPSG == 904201 )
			{
				if ( System.Math.Abs( _value ) >= 1000 )
				{
					_value /= 1000;
					return list.ByEPSG( 9036 );
				}
				return list.ByEPSG( 9001 );
			}
			if ( EPSG == 904202 )
			{
				if ( System.Math.Abs( _value ) >= 5280 )
				{
					_value /= 5280;
					return new DRAROVEL_CSUnits( 9093, "mile", DRAROVEL_CSUnitsType.Linear, 1609.344 );
				}
				return list.ByEPSG( 9002 );
			}
			return this;
		}
	}
}
