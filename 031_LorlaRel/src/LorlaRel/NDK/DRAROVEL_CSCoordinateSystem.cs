using System;

namespace LorlaRel.NDK
{
	/// <summary>
	///   A coordinate system: its EPSG code (0 when it has none) and its well known text.
	/// </summary>
	public partial class DRAROVEL_CSCoordinateSystem
	{
		public DRAROVEL_CSCoordinateSystem( int _epsg, string _name, string _wkt )
		{
			EPSG = _epsg;
			Name = _name ?? "";
			WKT = _wkt ?? "";
		}

		public int EPSG { get; private set; }

		public string Name { get; private set; }

		public string WKT { get; private set; }

		/// <summary>
		///   Same system: equal EPSG codes when both have one, else equal well known text
		///   (ignoring case and white space).
		/// </summary>
		public override bool Equals( object _obj )
		{
			if ( !( _obj is DRAROVEL_CSCoordinateSystem other ) )
				return false;

			if ( EPSG > 0 && other.EPSG > 0 )
				return EPSG == other.EPSG;

			return string.Equals( Normalize( WKT ), Normalize( other.WKT ), StringComparison.OrdinalIgnoreCase );
		}

		public override int GetHashCode() => EPSG > 0 ? EPSG : StringComparer.OrdinalIgnoreCase.GetHashCode( Normalize( WKT ) );

		public override string ToString() => EPSG > 0 ? $"EPSG:{EPSG} {Name}" : Name;

		private static string Normalize( string _wkt ) =>
			string.Concat( ( _wkt ?? "" ).Split( (char[])null, StringSplitOptions.RemoveEmptyEntries ) );
	}
}
