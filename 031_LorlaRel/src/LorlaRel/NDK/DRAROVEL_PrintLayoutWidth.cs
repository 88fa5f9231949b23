namespace LorlaRel.NDK
{
	/// <summary>
	///	 A length in a print layout together with the units it is given in.
	///	</summary>
	public class DRAROVEL_PrintLayoutWidth
	{
		public DRAROVEL_PrintLayoutWidth( double _value, DRAROVEL_PrintLayoutUnits _units )
		{
			Value = _value;
			Units = _units;
		}

		public double Value { get; set; }

		public DRAROVEL_PrintLayoutUnits Units { get; set; }

		/// <summary>
		///	 The length in pixels at the given resolution (points are 1/72 inch).
		///	</summary>
		public double ToPixels( int _ppi )
		{
			switch ( Units )
			{
				case DRAROVEL_PrintLayoutUnits.uCm : return Value / 2.54 * _ppi;
				case DRAROVEL_PrintLayoutUnits.uMm : return Value / 25.4 * _ppi;
				case DRAROVEL_PrintLayoutUnits.uIn : return Value * _ppi;
				case DRAROVEL_PrintLayoutUnits.uPt : return Value / 72.0 * _ppi;
				default : return Value;
			}
		}
	}
}
