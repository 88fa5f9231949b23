using System;
using LorlaRel.NDK;
using LorlaRel.RTL;

namespace Internal
{
	/// <summary>
	///   Builds the altitude map zones of a grid colour ramp: lines "min,max,colour" or, where a
	///   legend entry is wanted, "min,max,colour,legend", with the colours interpolated in the
	///   given colour space.
	/// </summary>
	internal class ColorRampBuilder
	{
		readonly DRAROVEL_ColorInterpolationMode colorSpace ;
		readonly double epsilon ;
		readonly TStringList zones = new TStringList() ;

		public ColorRampBuilder( DRAROVEL_ColorInterpolationMode _colorspace, double _min, double _max, double _epsilon )
		{
			colorSpace = _colorspace ;
			epsilon = _epsilon ;
		}

		static string colorText( DRAROVEL_Color _c )
		{
			return "#" + _c.ARGB.ToString( "X8" ) ;
		}

		/// <summary>
		///   Adds a zone from _from to _to in colour _color, formatted by _fmt ("%s,%s,%s" or
		///   "%s,%s,%s,%s", the fourth field being the legend text); _last marks the last zone.
		/// </summary>
		public void AddZone( string _fmt, double _from, double _to, DRAROVEL_Color _color, bool _last )
		{
			string legend = _last
				? LorlaRel.RTL.__Global.DotFloatToStr( _from ) + " - " + LorlaRel.RTL.__Global.DotFloatToStr( _to )
				: LorlaRel.RTL.__Global.DotFloatToStr( _from ) ;
			zones.Add( LorlaRel.RTL.__Global.Format( _fmt, new object[] {
				LorlaRel.RTL.__Global.DotFloatToStr( _from ), LorlaRel.RTL.__Global.DotFloatToStr( _to ),
				colorText( _color ), legend } ) ) ;
		}

		/// <summary>
		///   Adds zones of width _rampinterval from _from to _to, their colours going from _c1 to
		///   _c2; a zone starting on a multiple of _legendinterval carries a legend. _skiplast
		///   tells that another ramp follows, so the zone reaching _to is not the last one.
		/// </summary>
		public void AddRamp( DRAROVEL_Color _c1, DRAROVEL_Color _c2, double _from, double _to, bool _skiplast,
		                     double _rampinterval, double _legendinterval )
		{
			double v = _from ;
			double nextLegend = _from ;
			while ( v < _to - epsilon )
			{
				double next = Math.Min( v + _rampinterval, _to ) ;
				bool last = _to - next <= epsilon ;
				DRAROVEL_Color c = LorlaRel.NDK.__Global.GradientColor( _c1, _c2, _from, _to, ( v + next ) / 2, colorSpace, 1.0 ) ;
				bool withLegend = v >= nextLegend - epsilon || ( last && !_skiplast ) ;
				if ( withLegend )
				{
					while ( nextLegend <= v + epsilon ) nextLegend += _legendinterval ;
					AddZone( "%s,%s,%s,%s", v, next, c, last && !_skiplast ) ;
				}
				else
					AddZone( "%s,%s,%s", v, next, c, false ) ;
				v = next ;
			}
		}

		/// <summary>The zones built so far.</summary>
		public TStrings GetZones()
		{
			return zones ;
		}
	}
}
