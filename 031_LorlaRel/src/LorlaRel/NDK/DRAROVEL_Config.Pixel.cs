using System.Globalization;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Numbers and pixel interpretations in a configuration.
	/// </summary>
	public partial class DRAROVEL_Config
	{
		/// <summary>
		///   Number _name (written with a dot); _default when absent or not a number.
		/// </summary>
		public double ReadFloat( string _name, double _default )
		{
			double v;
			return double.TryParse( ReadString( _name, "" ), NumberStyles.Float, CultureInfo.InvariantCulture, out v ) ? v : _default;
		}

		/// <summary>
		///   Writes the number _value as _name; a value equal to _default is not written.
		/// </summary>
		public void WriteFloat( string _name, double _value, double _default )
		{
			WriteString( _name, _value.ToString( "R", CultureInfo.InvariantCulture ),
			             _default.ToString( "R", CultureInfo.InvariantCulture ) );
		}

		/// <summary>
		///   Interpretation _name ("Default", "Pixel" or "Grid"); _default when absent or unknown.
		/// </summary>
		public DRAROVEL_LayerPixelInterpretation ReadInterpretation( string _name, DRAROVEL_LayerPixelInterpretation _default )
		{
			string s = ReadString( _name, "" );
			foreach ( DRAROVEL_LayerPixelInterpretation v in System.Enum.GetValues( typeof( DRAROVEL_LayerPixelInterpretation ) ) )
				if ( string.Equals( s, v.ToString(), System.StringComparison.OrdinalIgnoreCase ) )
					return v;
			return _default;
		}

		/// <summary>
		///   Writes the interpretation _value as _name; a value equal to _default is not written.
		/// </summary>
		public void WriteInterpretation( string _name, DRAROVEL_LayerPixelInterpretation _value, DRAROVEL_LayerPixelInterpretation _default )
		{
			WriteString( _name, _value.ToString(), _default.ToString() );
		}
	}
}
