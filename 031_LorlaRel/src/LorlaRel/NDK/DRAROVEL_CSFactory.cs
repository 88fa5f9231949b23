/*
 * Turns an EPSG code or a WKT string into a coordinate system object. ByEPSG matches code ranges
 * and single codes against a built-in list and builds a projected or geographic system, taking its
 * units from the shared units list. ByWKT parses the text into a tree of WktNode elements, reads
 * the name and any EPSG authority from the root, and picks the class from the root keyword.
 * ReadUnits resolves a unit element by code, then by factor, and otherwise builds a new unit. The
 * parser is recursive descent over one string, with a position shared by ref.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Creates coordinate systems from EPSG codes or well known text (WKT 1 or 2).
	/// </summary>
	public static partial class DRAROVEL_CSFactory
	{
		/// <summary>
		/// Unit codes looked up in the units catalogue by Projected and Geographic.
		/// </summary>
		private const int UNITS_METRE = 9001;
		private const int UNITS_US_FOOT = 9003;
		private const int UNITS_DEGREE = 9102;

		/// <summary>
		///   The system with the code; code 0 gives the unknown system (EPSG 0); a code missing from
		///   the catalogue gives null.
		/// </summary>
		public static DRAROVEL_CSCoordinateSystem ByEPSG( int _epsg )
		{
			// Code 0 builds a bare system instead of returning null, so callers can tell "no code"
			// apart from "code not catalogued".
			if ( _epsg == 0 )
				return new DRAROVEL_CSCoordinateSystem( 0, "Unknown", "" );

			// Ranges are checked before the switch, and the zone is the code minus the range base:
			// 32633 gives "WGS 84 / UTM zone 33N", and 32733 gives zone 33S.
			if ( _epsg >= 32601 && _epsg <= 32660 )
				return Projected( _epsg, $"WGS 84 / UTM zone {_epsg - 32600}N", UNITS_METRE );
			if ( _epsg >= 32701 && _epsg <= 32760 )
				return Projected( _epsg, $"WGS 84 / UTM zone {_epsg - 32700}S", UNITS_METRE );
			if ( _epsg >= 25828 && _epsg <= 25838 )
				return Projected( _epsg, $"ETRS89 / UTM zone {_epsg - 25800}N", UNITS_METRE );
			// 31466..31469 give zones 2..5.
			if ( _epsg >= 31466 && _epsg <= 31469 )
				return Projected( _epsg, $"DHDN / 3-degree Gauss-Kruger zone {_epsg - 31464}", UNITS_METRE );

			// Single codes not covered by a range; any other code reaches default and returns
			// null.
			switch ( _epsg )
			{
				case 3857: return Projected( _epsg, "WGS 84 / Pseudo-Mercator", UNITS_METRE );
				case 2056: return Projected( _epsg, "CH1903+ / LV95", UNITS_METRE );
				case 27700: return Projected( _epsg, "OSGB 1936 / British National Grid", UNITS_METRE );
				case 2180: return Projected( _epsg, "ETRF2000-PL / CS92", UNITS_METRE );
				// The two ftUS entries take the US-foot unit; the other projected entries use
				// metres.
				case 2229: return Projected( _epsg, "NAD83 / California zone 5 (ftUS)", UNITS_US_FOOT );
				case 2263: return Projected( _epsg, "NAD83 / New York Long Island (ftUS)", UNITS_US_FOOT );
				case 4326: return Geographic( _epsg, "WGS 84" );
				case 4258: return Geographic( _epsg, "ETRS89" );
				default: return null;
			}
		}

		/// <summary>
		///   The system described by the text. A top level authority code names it; a projected
		///   or geographic system takes its units from its top level unit. Throws FormatException on text that is
		///   not WKT.
		/// </summary>
		public static DRAROVEL_CSCoordinateSystem ByWKT( string _wkt )
		{
			// Parse throws FormatException on blank or malformed text, so the root below is never
			// null.
			var root = WktNode.Parse( _wkt );
			// The root's first string value, e.g. "WGS 84" from GEOGCS["WGS 84",...]; it is empty
			// when the root has none.
			var name = root.Values.OfType<string>().FirstOrDefault() ?? "";
			// Only a direct AUTHORITY (WKT 1) or ID (WKT 2) child counts, so one nested under
			// DATUM is ignored; a non-EPSG authority gives 0.
			var epsg = root.Child( "AUTHORITY", "ID" )?.EpsgCode() ?? 0;

			// ReadNode has upper-cased the keyword, so lower-case WKT matches too.
			switch ( root.Keyword )
			{
				case "PROJCS":
				case "PROJCRS":
				case "PROJECTEDCRS":
					// Units come from a direct UNIT or LENGTHUNIT child and are null when that
					// child is absent.
					return new DRAROVEL_CSProjectedCoordinateSystem( epsg, name, _wkt, ReadUnits( root.Child( "UNIT", "LENGTHUNIT" ), DRAROVEL_CSUnitsType.Linear ) );
				case "GEOGCS":
				case "GEOGCRS":
					return new DRAROVEL_CSGeographicCoordinateSystem( epsg, name, _wkt, ReadUnits( root.Child( "UNIT", "ANGLEUNIT" ), DRAROVEL_CSUnitsType.Angular ) );
				case "GEODCRS":
					return new DRAROVEL_CSCoordinateSystem( epsg, name, _wkt );
				// Any other root keyword, e.g. a bare DATUM element, throws.
				default:
					throw new FormatException( $"Not a coordinate system: {root.Keyword}" );
			}
		}

		/// <summary>
		/// Catalogue systems carry empty WKT, so Equals between two of them rests on their codes.
		/// </summary>
		private static DRAROVEL_CSProjectedCoordinateSystem Projected( int _epsg, string _name, int _units ) =>
			new DRAROVEL_CSProjectedCoordinateSystem( _epsg, _name, "", DRAROVEL_Utils.CSUnitsList.ByEPSG( _units ) );

		private static DRAROVEL_CSGeographicCoordinateSystem Geographic( int _epsg, string _name ) =>
			new DRAROVEL_CSGeographicCoordinateSystem( _epsg, _name, "", DRAROVEL_Utils.CSUnitsList.ByEPSG( UNITS_DEGREE ) );

		private static DRAROVEL_CSUnits ReadUnits( WktNode _unit, DRAROVEL_CSUnitsType _unitsType )
		{
			if ( _unit == null )
				return null;

			var list = DRAROVEL_Utils.CSUnitsList;
			// A catalogued EPSG code wins over the numbers written in the text.
			var code = _unit.Child( "AUTHORITY", "ID" )?.EpsgCode() ?? 0;
			var known = list.ByEPSG( code );
			if ( known != null )
				return known;

			// UNIT["metre",1] gives factor 1 and name "metre"; without a number, FirstOrDefault
			// gives factor 0.
			var factor = _unit.Values.OfType<double>().FirstOrDefault();
			var name = _unit.Values.OfType<string>().FirstOrDefault() ?? "";
			// Next, a catalogued unit of the same kind and factor; otherwise a new unit without a
			// code.
			return list.ByFactor( _unitsType, factor )
			       ?? new DRAROVEL_CSUnits( 0, name, _unitsType, factor );
		}

		/// <summary>
		///   One KEYWORD[...] element: quoted texts and numbers in Values, elements in Children.
		/// </summary>
		internal partial class WktNode
		{
			public string Keyword = "";
			/// <summary>
			/// Values keep document order and mix string and double, which is why callers filter
			/// with OfType.
			/// </summary>
			public readonly List<object> Values = new List<object>();
			public readonly List<WktNode> Children = new List<WktNode>();

			/// <summary>
			/// Exact comparison works because keywords are stored upper-cased.
			/// </summary>
			public WktNode Child( params string[] _keywords ) =>
				Children.FirstOrDefault( c => _keywords.Contains( c.Keyword ) );

			public int? EpsgCode()
			{
				// The first value must be EPSG in any case; AUTHORITY["EPSG","4326"] and
				// ID["EPSG",4326] both give 4326.
				if ( !string.Equals( Values.FirstOrDefault() as string, "EPSG", StringComparison.OrdinalIgnoreCase ) )
					return null;

				var code = Values.Skip( 1 ).FirstOrDefault();
				// ID writes the code as a number, AUTHORITY as quoted text; both forms are
				// handled.
				if ( code is double number )
					return (int)number;
				return int.TryParse( code as string, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed ) ? parsed : (int?)null;
			}

			public static WktNode Parse( string _text )
			{
				// Blank text would otherwise fail later with a less specific message.
				if ( string.IsNullOrWhiteSpace( _text ) )
					throw new FormatException( "Empty WKT" );

				var position = 0;
				// Only the first element is read; text after its closing bracket is not examined.
				var node = ReadNode( _text, ref position );
				return node;
			}

			private static WktNode ReadNode( string _text, ref int _pos )
			{
				SkipSpace( _text, ref _pos );
				var start = _pos;
				// A keyword is a run of letters, digits and underscores.
				while ( _pos < _text.Length && ( char.IsLetterOrDigit( _text[_pos] ) || _text[_pos] == '_' ) )
					_pos++;

				var node = new WktNode { Keyword = _text.Substring( start, _pos - start ).ToUpperInvariant() };
				SkipSpace( _text, ref _pos );
				// An empty keyword or a missing opening bracket throws; either [ or ( may open an
				// element.
				if ( node.Keyword.Length == 0 || _pos >= _text.Length || ( _text[_pos] != '[' && _text[_pos] != '(' ) )
					throw new FormatException( $"Invalid WKT near position {_pos}" );

				// A mismatched closer, such as ')' inside [...], is not close here and falls
				// through to the throw below.
				var close = _text[_pos] == '[' ? ']' : ')';
				_pos++;
				while ( true )
				{
					SkipSpace( _text, ref _pos );
					if ( _pos >= _text.Length )
						throw new FormatException( "Unterminated WKT" );

					var c = _text[_pos];
					if ( c == close )
					{
						_pos++;
						return node;
					}

					// Commas are only skipped, so their count and placement are not checked.
					if ( c == ',' )
					{
						_pos++;
					}
					else if ( c == '"' )
					{
						node.Values.Add( ReadQuoted( _text, ref _pos ) );
					}
					else if ( char.IsDigit( c ) || c == '-' || c == '+' || c == '.' )
					{
						var numberStart = _pos;
						// The run takes digits, signs, dots and exponent letters; double.Parse
						// then rejects a malformed run such as 1-2 with FormatException.
						while ( _pos < _text.Length && "0123456789+-.eE".IndexOf( _text[_pos] ) >= 0 )
							_pos++;
						node.Values.Add( double.Parse( _text.Substring( numberStart, _pos - numberStart ), NumberStyles.Float, CultureInfo.InvariantCulture ) );
					}
					else
					{
						var keywordStart = _pos;
						while ( _pos < _text.Length && ( char.IsLetterOrDigit( _text[_pos] ) || _text[_pos] == '_' ) )
							_pos++;
						var after = _pos;
						SkipSpace( _text, ref after );
						// A bracket after the word, past any spaces, marks a nested element, so
						// rewind to the word and recurse.
						if ( after < _text.Length && ( _text[after] == '[' || _text[after] == '(' ) )
						{
							_pos = keywordStart;
							node.Children.Add( ReadNode( _text, ref _pos ) );
						}
						else if ( _pos > keywordStart )
						{
							// Bare enumeration values such as NORTH or Cartesian.
							node.Values.Add( _text.Substring( keywordStart, _pos - keywordStart ) );
						}
						else
						{
							// Neither a word nor a bracket, e.g. a stray ']' inside a (...)
							// element.
							throw new FormatException( $"Invalid WKT near position {_pos}" );
						}
					}
				}
			}

			/// <summary>
			/// Entered with _pos on the opening quote; returns with _pos just past the closing
			/// quote.
			/// </summary>
			private static string ReadQuoted( string _text, ref int _pos )
			{
				var builder = new StringBuilder();
				_pos++;
				while ( _pos < _text.Length )
				{
					if ( _text[_pos] == '"' )
					{
						// A doubled quote stands for one quote character.
						if ( _pos + 1 < _text.Length && _text[_pos + 1] == '"' )
						{
							builder.Append( '"' );
							_pos += 2;
							continue;
						}

						_pos++;
						return builder.ToString();
					}

					builder.Append( _text[_pos++] );
				}

				// The text ended before the closing quote.
				throw new FormatException( "Unterminated WKT text" );
			}

			/// <summary>
			/// Can leave _pos equal to the text length, so every caller checks bounds afterwards.
			/// </summary>
			private static void SkipSpace( string _text, ref int _pos )
			{
				while ( _pos < _text.Length && char.IsWhiteSpace( _text[_pos] ) )
					_pos++;
			}
		}
	}
}
