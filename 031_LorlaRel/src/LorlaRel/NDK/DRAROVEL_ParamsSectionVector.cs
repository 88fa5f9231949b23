/*
 * Builds a vector section from six child params, each parented to the section and listed in FList,
 * so the inherited Assign, load and save reach them in a fixed order; a static reader turns
 * configuration text into typed values, falling back to a default.
 */
using System;
using System.Globalization;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Parameters section of a vector layer: the look of lines, areas, markers, labels and
	///   charts.
	/// </summary>
	public partial class DRAROVEL_ParamsSectionVector : DRAROVEL_ParamsSection
	{
		internal DRAROVEL_ParamsLine FLine ;
		internal DRAROVEL_ParamsArea FArea ;
		internal DRAROVEL_ParamsMarker FMarker ;
		internal DRAROVEL_ParamsLabel FLabels ;
		internal DRAROVEL_ParamsChart FChart ;

		public DRAROVEL_ParamsSectionVector()
		{
			FLine = new DRAROVEL_ParamsLine() ;
			FArea = new DRAROVEL_ParamsArea() ;
			FMarker = new DRAROVEL_ParamsMarker() ;
			FLabels = new DRAROVEL_ParamsLabel() ;
			FChart = new DRAROVEL_ParamsChart() ;
			// FRender is set by its field initializer, which runs before this body, so it is
			// already non-null here; this list order is what Assign uses to pair children between
			// two sections.
			foreach ( DRAROVEL_ParamsSpecific p in new DRAROVEL_ParamsSpecific[] { FLine, FArea, FMarker, FLabels, FChart, FRender } )
			{
				p.Parent = this ;
				FList.Add( p ) ;
			}
		}

		public DRAROVEL_ParamsLine Line { get { return FLine ; } }

		public DRAROVEL_ParamsArea Area { get { return FArea ; } }

		public DRAROVEL_ParamsMarker Marker { get { return FMarker ; } }

		public DRAROVEL_ParamsLabel Labels { get { return FLabels ; } }

		public DRAROVEL_ParamsChart Chart { get { return FChart ; } }

		public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_ParamsSectionVector.MetaClass.Instance ;
		}

		public new class MetaClass : DRAROVEL_ParamsAbstract.MetaClass
		{
			public static readonly DRAROVEL_ParamsSectionVector.MetaClass Instance = new DRAROVEL_ParamsSectionVector.MetaClass() ;

			public override Type ActualType()
			{
				return typeof( DRAROVEL_ParamsSectionVector ) ;
			}

			public override object @new()
			{
				return new DRAROVEL_ParamsSectionVector() ;
			}
		}
	}

	/// <summary>
	///   Reading of parameter values from a configuration: a missing or unreadable value keeps
	///   the default.
	/// </summary>
	internal static class paramsConfig
	{
		internal static DRAROVEL_Color ReadColor( DRAROVEL_ConfigAbstract _cfg, string _name, DRAROVEL_Color _default )
		{
			string s = _cfg.ReadString( _name, "" ) ;
			if ( string.IsNullOrEmpty( s ) ) return _default ;
			// Only format and overflow errors fall back to the default; any other exception from
			// FromString reaches the caller.
			try { return DRAROVEL_Color.FromString( s ) ; }
			catch ( FormatException ) { return _default ; }
			catch ( OverflowException ) { return _default ; }
		}

		internal static string ColorText( DRAROVEL_Color _color )
		{
			// An opaque red with ARGB 0xFFFF0000 is written as "0xFFFF0000", always with eight hex
			// digits.
			return "0x" + _color.ARGB.ToString( "X8", CultureInfo.InvariantCulture ) ;
		}

		internal static int ReadInt( DRAROVEL_ConfigAbstract _cfg, string _name, int _default )
		{
			int v ;
			return int.TryParse( _cfg.ReadString( _name, "" ), NumberStyles.Integer, CultureInfo.InvariantCulture, out v ) ? v : _default ;
		}

		internal static double ReadDouble( DRAROVEL_ConfigAbstract _cfg, string _name, double _default )
		{
			double v ;
			// Float style accepts a decimal point and an exponent but no thousands separator, so
			// "1e3" reads as 1000 and "1,000" keeps the default.
			return double.TryParse( _cfg.ReadString( _name, "" ), NumberStyles.Float, CultureInfo.InvariantCulture, out v ) ? v : _default ;
		}

		internal static bool ReadBool( DRAROVEL_ConfigAbstract _cfg, string _name, bool _default )
		{
			string s = _cfg.ReadString( _name, "" ) ;
			if ( string.IsNullOrEmpty( s ) ) return _default ;
			// Only empty text gives the default; any other text that is neither TRUE in any case
			// nor 1, such as "yes", yields false.
			return string.Equals( s, "TRUE", StringComparison.OrdinalIgnoreCase ) || s == "1" ;
		}

		internal static T ReadEnum<T>( DRAROVEL_ConfigAbstract _cfg, string _name, T _default ) where T : struct
		{
			T v ;
			// Matching ignores case, and Enum.TryParse also accepts numeric text, including
			// numbers that name no member of T.
			return Enum.TryParse( _cfg.ReadString( _name, "" ), true, out v ) ? v : _default ;
		}
	}
}
