// Stand-in for RemObjects.Elements.System (Elements RTL): the Pascal set type the translated code builds.
using System;
using System.Collections.Generic;

namespace RemObjects.Elements.System
{
	/// <summary>A Pascal set of ordinal values.</summary>
	public class Set<T>
	{
		private readonly HashSet<T> items ;

		/// <summary>Set of the given elements (for a set of char: the characters of a string).</summary>
		public Set( IEnumerable<T> elements )
		{
			items = new HashSet<T>( elements ) ;
		}

		/// <summary>Set from its Pascal bit image: bit (i mod 8) of byte (i div 8) holds the ordinal i.</summary>
		public Set( byte[] bits )
		{
			items = new HashSet<T>() ;
			for ( int i = 0 ; i < bits.Length * 8 ; i++ )
				if ( ( bits[i / 8] & ( 1 << ( i % 8 ) ) ) != 0 )
					items.Add( (T)Convert.ChangeType( i, typeof( T ) ) ) ;
		}

		public bool Contains( T value )
		{
			return items.Contains( value ) ;
		}
	}
}
