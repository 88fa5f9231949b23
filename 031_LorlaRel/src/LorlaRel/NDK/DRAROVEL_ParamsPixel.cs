/*
 * Pixel and grid drawing parameters: band choices, percent adjustments, switches, grid settings,
 * an optional colour ramp and seven lists of zone lines. Scalar setters go through setInt, setBool
 * or setDouble, which call Touch only when the value differs. The ColorRamp setter calls Touch
 * every time, and the zone list getters call no Touch. Assign, LoadFromConfig and SaveToConfig
 * walk the zone lists through zoneLists and their key names through zoneNames, which pair by
 * index. The colour ramp has no config key.
 */
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Drawing parameters of a pixel layer: band mapping, colour adjustments, map zones
	///   (lines "from,to" of values to map), and for grids the band, no-data value, thresholds,
	///   shading and colour ramp.
	/// </summary>
	public class DRAROVEL_ParamsPixel : DRAROVEL_ParamsSpecific
	{
		/// <summary>
		/// Every int and bool here without an initialiser starts at 0 or false.
		/// </summary>
		internal int    FRedBand, FGreenBand, FBlueBand, FAlphaBand, FGridBand ;
		internal int    FRed, FGreen, FBlue, FBrightness, FContrast ;
		internal bool   FInversion, FGrayScale, FHistogram, FContrastEnhanced, FAntialias ;
		/// <summary>
		/// GridSmoothColors and ShowLegend are the two switches that start true, and SaveToConfig
		/// passes the true text as their third argument to match.
		/// </summary>
		internal bool   FGridShadow, FGridSmoothColors = true, FShowLegend = true ;
		/// <summary>
		/// Starts at 45; SaveToConfig passes fmt( 45 ) beside it.
		/// </summary>
		internal double FGridShadowAngle = 45 ;
		/// <summary>
		/// Initial no-data value; the same literal is the third argument given in SaveToConfig.
		/// </summary>
		internal double FGridNoValue = -99999 ;
		internal float FMinHeightThreshold = -3.4e+38f ;
		internal float FMaxHeightThreshold = 3.4e+38f ;
		/// <summary>
		/// Null until set, which means no colour ramp.
		/// </summary>
		internal DRAROVEL_ColorMap[] FColorRamp ;
		/// <summary>
		/// One list per zone kind, created with the params and never replaced by the code here.
		/// Assign and LoadFromConfig change only their content.
		/// </summary>
		internal TStringList FRedMapZones       = new TStringList() ;
		internal TStringList FGreenMapZones     = new TStringList() ;
		internal TStringList FBlueMapZones      = new TStringList() ;
		internal TStringList FGrayMapZones      = new TStringList() ;
		internal TStringList FFullRGBMapZones   = new TStringList() ;
		internal TStringList FAltitudeMapZones  = new TStringList() ;
		internal TStringList FTransparentZones  = new TStringList() ;

		public DRAROVEL_ParamsPixel() { }

		/// <summary>
		/// Calls Touch only when the value changes, so setting the same band twice marks the params
		/// changed once. The caller stores the returned value.
		/// </summary>
		int setInt( int _old, int _new ) { if ( _old != _new ) Touch() ; return _new ; }
		bool setBool( bool _old, bool _new ) { if ( _old != _new ) Touch() ; return _new ; }
		/// <summary>
		/// Uses exact comparison: 45 followed by 45.0 makes no Touch, while 45 followed by
		/// 45.0000001 does.
		/// </summary>
		double setDouble( double _old, double _new ) { if ( _old != _new ) Touch() ; return _new ; }

		/// <summary>Band shown as red (1-based); 0 takes the first band, -1 leaves red unused.</summary>
		public int RedBand { get { return FRedBand ; } set { FRedBand = setInt( FRedBand, value ) ; } }
		/// <summary>Band shown as green (1-based); 0 takes the second band, -1 leaves green unused.</summary>
		public int GreenBand { get { return FGreenBand ; } set { FGreenBand = setInt( FGreenBand, value ) ; } }
		/// <summary>Band shown as blue (1-based); 0 takes the third band, -1 leaves blue unused.</summary>
		public int BlueBand { get { return FBlueBand ; } set { FBlueBand = setInt( FBlueBand, value ) ; } }
		/// <summary>Alpha band (1-based); 0 as the format decides, -1 no partial transparency.</summary>
		public int AlphaBand { get { return FAlphaBand ; } set { FAlphaBand = setInt( FAlphaBand, value ) ; } }
		/// <summary>Band read as grid values (1-based); 0 shows the image as pixels.</summary>
		public int GridBand { get { return FGridBand ; } set { FGridBand = setInt( FGridBand, value ) ; } }

		/// <summary>Red adjustment in percent.</summary>
		public int Red { get { return FRed ; } set { FRed = setInt( FRed, value ) ; } }
		/// <summary>Green adjustment in percent.</summary>
		public int Green { get { return FGreen ; } set { FGreen = setInt( FGreen, value ) ; } }
		/// <summary>Blue adjustment in percent.</summary>
		public int Blue { get { return FBlue ; } set { FBlue = setInt( FBlue, value ) ; } }
		/// <summary>Brightness adjustment in percent.</summary>
		public int Brightness { get { return FBrightness ; } set { FBrightness = setInt( FBrightness, value ) ; } }
		/// <summary>Contrast adjustment in percent.</summary>
		public int Contrast { get { return FContrast ; } set { FContrast = setInt( FContrast, value ) ; } }

		public bool Inversion { get { return FInversion ; } set { FInversion = setBool( FInversion, value ) ; } }
		public bool GrayScale { get { return FGrayScale ; } set { FGrayScale = setBool( FGrayScale, value ) ; } }
		/// <summary>Equalize the histogram.</summary>
		public bool Histogram { get { return FHistogram ; } set { FHistogram = setBool( FHistogram, value ) ; } }
		public bool ContrastEnhanced { get { return FContrastEnhanced ; } set { FContrastEnhanced = setBool( FContrastEnhanced, value ) ; } }
		public bool Antialias { get { return FAntialias ; } set { FAntialias = setBool( FAntialias, value ) ; } }
		/// <summary>Shade the grid (hill shading).</summary>
		public bool GridShadow { get { return FGridShadow ; } set { FGridShadow = setBool( FGridShadow, value ) ; } }
		public double GridShadowAngle { get { return FGridShadowAngle ; } set { FGridShadowAngle = setDouble( FGridShadowAngle, value ) ; } }
		/// <summary>Interpolate the colours between altitude zones.</summary>
		public bool GridSmoothColors { get { return FGridSmoothColors ; } set { FGridSmoothColors = setBool( FGridSmoothColors, value ) ; } }
		public bool ShowLegend { get { return FShowLegend ; } set { FShowLegend = setBool( FShowLegend, value ) ; } }
		/// <summary>Grid value that means no data.</summary>
		public double GridNoValue { get { return FGridNoValue ; } set { FGridNoValue = setDouble( FGridNoValue, value ) ; } }
		/// <summary>
		/// The float field and the value widen exactly to double for the comparison, and the result
		/// narrows back to float without loss.
		/// </summary>
		public float MinHeightThreshold { get { return FMinHeightThreshold ; } set { FMinHeightThreshold = (float)setDouble( FMinHeightThreshold, value ) ; } }
		public float MaxHeightThreshold { get { return FMaxHeightThreshold ; } set { FMaxHeightThreshold = (float)setDouble( FMaxHeightThreshold, value ) ; } }

		/// <summary>Colour ramp of the grid; null for none.</summary>
		public DRAROVEL_ColorMap[] ColorRamp { get { return FColorRamp ; } set { FColorRamp = value ; Touch() ; } }

		/// <summary>
		/// The getters hand out the lists themselves, so edits made through them change these
		/// params directly.
		/// </summary>
		public TStrings RedMapZones      { get { return FRedMapZones ; } }
		public TStrings GreenMapZones    { get { return FGreenMapZones ; } }
		public TStrings BlueMapZones     { get { return FBlueMapZones ; } }
		public TStrings GrayMapZones     { get { return FGrayMapZones ; } }
		public TStrings FullRGBMapZones  { get { return FFullRGBMapZones ; } }
		/// <summary>Lines "min,max,colour" of the grid's altitude zones.</summary>
		public TStrings AltitudeMapZones { get { return FAltitudeMapZones ; } }
		public TStrings TransparentZones { get { return FTransparentZones ; } }

		/// <summary>
		/// Builds a new array on each call, in the order zoneNames lists its keys. A new zone kind
		/// must go at the same index in both.
		/// </summary>
		TStringList[] zoneLists()
		{
			return new TStringList[] { FRedMapZones, FGreenMapZones, FBlueMapZones, FGrayMapZones,
			                           FFullRGBMapZones, FAltitudeMapZones, FTransparentZones } ;
		}

		/// <summary>
		/// Key stems for the zone lists. With the "Pixel." prefix and a 1-based number they form
		/// keys such as "Pixel.RedMapZone1".
		/// </summary>
		static readonly string[] zoneNames = { "RedMapZone", "GreenMapZone", "BlueMapZone", "GrayMapZone",
		                                       "FullRGBMapZone", "AltitudeMapZone", "TransparentZone" } ;

		/// <summary>
		/// Ignores sources of any other type. It copies every scalar, shares the colour ramp array
		/// with the source and calls each zone list's Assign with its counterpart, pairing the
		/// lists by index.
		/// </summary>
		public override void Assign( TPersistent _val )
		{
			DRAROVEL_ParamsPixel src = _val as DRAROVEL_ParamsPixel ;
			if ( src == null ) return ;
			FRedBand = src.FRedBand ; FGreenBand = src.FGreenBand ; FBlueBand = src.FBlueBand ;
			FAlphaBand = src.FAlphaBand ; FGridBand = src.FGridBand ;
			FRed = src.FRed ; FGreen = src.FGreen ; FBlue = src.FBlue ;
			FBrightness = src.FBrightness ; FContrast = src.FContrast ;
			FInversion = src.FInversion ; FGrayScale = src.FGrayScale ; FHistogram = src.FHistogram ;
			FContrastEnhanced = src.FContrastEnhanced ; FAntialias = src.FAntialias ;
			FGridShadow = src.FGridShadow ; FGridShadowAngle = src.FGridShadowAngle ;
			FGridSmoothColors = src.FGridSmoothColors ; FShowLegend = src.FShowLegend ;
			FGridNoValue = src.FGridNoValue ;
			FMinHeightThreshold = src.FMinHeightThreshold ; FMaxHeightThreshold = src.FMaxHeightThreshold ;
			// Copies the array reference, so afterwards both params point at the same ramp.
			FColorRamp = src.FColorRamp ;
			TStringList[] dst = zoneLists(), from = src.zoneLists() ;
			for ( int i = 0 ; i < dst.Length ; i++ ) dst[i].Assign( from[i] ) ;
			Touch() ;
		}

		/// <summary>
		/// Parses with int.TryParse, so an empty, missing or non-numeric text gives _def. For
		/// example "3" gives 3 and "abc" gives _def.
		/// </summary>
		static int readInt( DRAROVEL_ConfigAbstract _cfg, string _name, int _def )
		{
			int v ;
			return int.TryParse( _cfg.ReadString( _name, "" ), out v ) ? v : _def ;
		}

		/// <summary>
		/// Parses in invariant culture with NumberStyles.Float: "1.5E3" gives 1500, while "1,5"
		/// fails and gives _def.
		/// </summary>
		static double readFloat( DRAROVEL_ConfigAbstract _cfg, string _name, double _def )
		{
			double v ;
			return double.TryParse( _cfg.ReadString( _name, "" ), System.Globalization.NumberStyles.Float,
			                        System.Globalization.CultureInfo.InvariantCulture, out v ) ? v : _def ;
		}

		/// <summary>
		/// Empty text keeps _def. Otherwise the result is false only for "0" or for the text
		/// BoolToStr( false, true ) gives, compared by CompareText. Anything else is true, so "1"
		/// or "yes" reads as true.
		/// </summary>
		static bool readBool( DRAROVEL_ConfigAbstract _cfg, string _name, bool _def )
		{
			string s = _cfg.ReadString( _name, "" ) ;
			if ( s == "" ) return _def ;
			return LorlaRel.RTL.__Global.CompareText( s, LorlaRel.RTL.__Global.BoolToStr( false, true ) ) != 0 && s != "0" ;
		}

		/// <summary>
		/// Uses the round-trip "R" format in invariant culture, so 45 becomes "45" and -99999
		/// becomes "-99999".
		/// </summary>
		static string fmt( double _v )
		{
			return _v.ToString( "R", System.Globalization.CultureInfo.InvariantCulture ) ;
		}

		/// <summary>
		/// Keys that are missing or cannot be parsed keep the current values, since each helper
		/// gets the field as its default. No Touch is called.
		/// </summary>
		public override void LoadFromConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			FRedBand   = readInt( _cfg, "Pixel.RedBand",   FRedBand ) ;
			FGreenBand = readInt( _cfg, "Pixel.GreenBand", FGreenBand ) ;
			FBlueBand  = readInt( _cfg, "Pixel.BlueBand",  FBlueBand ) ;
			FAlphaBand = readInt( _cfg, "Pixel.AlphaBand", FAlphaBand ) ;
			FGridBand  = readInt( _cfg, "Pixel.GridBand",  FGridBand ) ;
			FRed        = readInt( _cfg, "Pixel.Red",        FRed ) ;
			FGreen      = readInt( _cfg, "Pixel.Green",      FGreen ) ;
			FBlue       = readInt( _cfg, "Pixel.Blue",       FBlue ) ;
			FBrightness = readInt( _cfg, "Pixel.Brightness", FBrightness ) ;
			FContrast   = readInt( _cfg, "Pixel.Contrast",   FContrast ) ;
			FInversion        = readBool( _cfg, "Pixel.Inversion",        FInversion ) ;
			FGrayScale        = readBool( _cfg, "Pixel.GrayScale",        FGrayScale ) ;
			FHistogram        = readBool( _cfg, "Pixel.Histogram",        FHistogram ) ;
			FContrastEnhanced = readBool( _cfg, "Pixel.ContrastEnhanced", FContrastEnhanced ) ;
			FAntialias        = readBool( _cfg, "Pixel.Antialias",        FAntialias ) ;
			FGridShadow       = readBool( _cfg, "Pixel.GridShadow",       FGridShadow ) ;
			FGridSmoothColors = readBool( _cfg, "Pixel.GridSmoothColors", FGridSmoothColors ) ;
			FShowLegend       = readBool( _cfg, "Pixel.ShowLegend",       FShowLegend ) ;
			FGridShadowAngle    = readFloat( _cfg, "Pixel.GridShadowAngle",    FGridShadowAngle ) ;
			FGridNoValue        = readFloat( _cfg, "Pixel.GridNoValue",        FGridNoValue ) ;
			// Read as a double, then narrowed to float.
			FMinHeightThreshold = (float)readFloat( _cfg, "Pixel.MinHeightThreshold", FMinHeightThreshold ) ;
			FMaxHeightThreshold = (float)readFloat( _cfg, "Pixel.MaxHeightThreshold", FMaxHeightThreshold ) ;
			// Each zone list is cleared, then filled from keys numbered 1 upward until the first
			// missing or empty key. With RedMapZone1 and RedMapZone2 present and RedMapZone3
			// absent, the red list ends with two lines; if RedMapZone2 were absent, reading would
			// stop after one line.
			TStringList[] lists = zoneLists() ;
			for ( int i = 0 ; i < lists.Length ; i++ )
			{
				lists[i].Clear() ;
				for ( int n = 1 ; ; n++ )
				{
					string s = _cfg.ReadString( "Pixel." + zoneNames[i] + n, "" ) ;
					if ( s == "" ) break ;
					lists[i].Add( s ) ;
				}
			}
		}

		/// <summary>
		/// Each scalar is written with a third argument equal to the field's initial value: "0" for
		/// the ints, the false text for most switches and the true text for GridSmoothColors and
		/// ShowLegend.
		/// </summary>
		public override void SaveToConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			_cfg.WriteString( "Pixel.RedBand",   FRedBand.ToString(),   "0" ) ;
			_cfg.WriteString( "Pixel.GreenBand", FGreenBand.ToString(), "0" ) ;
			_cfg.WriteString( "Pixel.BlueBand",  FBlueBand.ToString(),  "0" ) ;
			_cfg.WriteString( "Pixel.AlphaBand", FAlphaBand.ToString(), "0" ) ;
			_cfg.WriteString( "Pixel.GridBand",  FGridBand.ToString(),  "0" ) ;
			_cfg.WriteString( "Pixel.Red",        FRed.ToString(),        "0" ) ;
			_cfg.WriteString( "Pixel.Green",      FGreen.ToString(),      "0" ) ;
			_cfg.WriteString( "Pixel.Blue",       FBlue.ToString(),       "0" ) ;
			_cfg.WriteString( "Pixel.Brightness", FBrightness.ToString(), "0" ) ;
			_cfg.WriteString( "Pixel.Contrast",   FContrast.ToString(),   "0" ) ;
			// The true and false texts come from BoolToStr, the same function readBool compares
			// against.
			string f = LorlaRel.RTL.__Global.BoolToStr( false, true ), t = LorlaRel.RTL.__Global.BoolToStr( true, true ) ;
			_cfg.WriteString( "Pixel.Inversion",        FInversion        ? t : f, f ) ;
			_cfg.WriteString( "Pixel.GrayScale",        FGrayScale        ? t : f, f ) ;
			_cfg.WriteString( "Pixel.Histogram",        FHistogram        ? t : f, f ) ;
			_cfg.WriteString( "Pixel.ContrastEnhanced", FContrastEnhanced ? t : f, f ) ;
			_cfg.WriteString( "Pixel.Antialias",        FAntialias        ? t : f, f ) ;
			_cfg.WriteString( "Pixel.GridShadow",       FGridShadow       ? t : f, f ) ;
			_cfg.WriteString( "Pixel.GridSmoothColors", FGridSmoothColors ? t : f, t ) ;
			_cfg.WriteString( "Pixel.ShowLegend",       FShowLegend       ? t : f, t ) ;
			_cfg.WriteString( "Pixel.GridShadowAngle",    fmt( FGridShadowAngle ),    fmt( 45 ) ) ;
			_cfg.WriteString( "Pixel.GridNoValue",        fmt( FGridNoValue ),        fmt( -99999 ) ) ;
			_cfg.WriteString( "Pixel.MinHeightThreshold", fmt( FMinHeightThreshold ), fmt( -3.4e+38 ) ) ;
			_cfg.WriteString( "Pixel.MaxHeightThreshold", fmt( FMaxHeightThreshold ), fmt( 3.4e+38 ) ) ;
			TStringList[] lists = zoneLists() ;
			for ( int i = 0 ; i < lists.Length ; i++ )
				for ( int n = 0 ; n < lists[i].Count ; n++ )
					_cfg.WriteString( "Pixel." + zoneNames[i] + ( n + 1 ), lists[i][n] ) ;
		}

		/// <summary>
		/// Returns the shared singleton MetaClass.
		/// </summary>
		public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_ParamsPixel.MetaClass.Instance ;
		}

		/// <summary>
		/// Unlike the other params metaclasses shown here, this one derives from
		/// DRAROVEL_ParamsSpecific.MetaClass.
		/// </summary>
		public new class MetaClass : DRAROVEL_ParamsSpecific.MetaClass
		{
			public static readonly new DRAROVEL_ParamsPixel.MetaClass Instance = new DRAROVEL_ParamsPixel.MetaClass() ;

			/// <summary>
			/// The constructor is open only to this assembly and to subclasses; other code goes
			/// through Instance.
			/// </summary>
			protected internal MetaClass() { }

			public override System.Type ActualType()
			{
				return typeof( DRAROVEL_ParamsPixel ) ;
			}

			public override object @new()
			{
				// Gives a new instance with the initialisers: bands and adjustments at 0, smooth
				// colours and legend on, angle 45, no-data value -99999, no colour ramp and empty
				// zone lists.
				return new DRAROVEL_ParamsPixel() ;
			}
		}
	}
}
