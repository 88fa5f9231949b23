using System.Text;

namespace LorlaRel.NDK
{
	public static partial class DRAROVEL_Utils
	{
		/// <summary>
		///   _name made usable as an SQL identifier without quoting: letters, digits and '_'
		///   stay, every other character becomes '_', and a leading digit gets a '_' before it.
		/// </summary>
		public static string GisCanonicalSQLName( string _name )
		{
			StringBuilder sb = new StringBuilder();
			foreach ( char c in _name ?? "" )
				sb.Append( char.IsLetterOrDigit( c ) || c == '_' ? c : '_' );
			if ( sb.Length > 0 && char.IsDigit( sb[0] ) )
				sb.Insert( 0, '_' );
			return sb.ToString();
		}
	}
}
