/*
 * Line parameters for arcs, each property a field whose setter calls Touch. Assign copies all of
 * them plus the X and Y offsets and then calls Touch once. LoadFromConfig and SaveToConfig map
 * them to "Line." keys. The pen bitmap, the outline bitmap and the symbol have no keys there, so a
 * load leaves them as they are and a save does not write them. MetaClass supplies the runtime type
 * and new instances with the defaults below.
 */
namespace LorlaRel.NDK
{
	/// <summary>
	///   Line look of arcs: colour, width (twips; negative is pixels), style, bitmap or hatch fill of the pen, an outline drawn under the line and a symbol repeated along it.
	/// </summary>
	public class DRAROVEL_ParamsLine : DRAROVEL_ParamsVisible
	{
		internal DRAROVEL_Color FColor = DRAROVEL_Color.Black ;
		/// <summary>
		/// -1 means a width of one pixel, since negative widths count pixels rather than twips.
		/// </summary>
		internal int FWidth = -1 ;
		internal DRAROVEL_PenStyle FStyle = DRAROVEL_PenStyle.Solid ;
		internal DRAROVEL_Bitmap FBitmap = null ;
		internal DRAROVEL_BrushStyle FPattern = DRAROVEL_BrushStyle.Solid ;
		internal DRAROVEL_Color FOutlineColor = DRAROVEL_Color.Black ;
		internal int FOutlineWidth = 0 ;
		internal DRAROVEL_PenStyle FOutlineStyle = DRAROVEL_PenStyle.Solid ;
		internal DRAROVEL_Bitmap FOutlineBitmap = null ;
		internal DRAROVEL_BrushStyle FOutlinePattern = DRAROVEL_BrushStyle.Solid ;
		internal DRAROVEL_SymbolAbstract FSymbol = null ;
		internal double FSymbolRotate = 0 ;
		internal int FSymbolGap = 0 ;

		/// <summary>
		/// Setters assign and call Touch each time, with no check that the value changed.
		/// </summary>
		public DRAROVEL_Color Color
		{
			get { return FColor ; }
			set { FColor = value ; Touch() ; }
		}

		public int Width
		{
			get { return FWidth ; }
			set { FWidth = value ; Touch() ; }
		}

		public DRAROVEL_PenStyle Style
		{
			get { return FStyle ; }
			set { FStyle = value ; Touch() ; }
		}

		public DRAROVEL_Bitmap Bitmap
		{
			get { return FBitmap ; }
			set { FBitmap = value ; Touch() ; }
		}

		public DRAROVEL_BrushStyle Pattern
		{
			get { return FPattern ; }
			set { FPattern = value ; Touch() ; }
		}

		public DRAROVEL_Color OutlineColor
		{
			get { return FOutlineColor ; }
			set { FOutlineColor = value ; Touch() ; }
		}

		public int OutlineWidth
		{
			get { return FOutlineWidth ; }
			set { FOutlineWidth = value ; Touch() ; }
		}

		public DRAROVEL_PenStyle OutlineStyle
		{
			get { return FOutlineStyle ; }
			set { FOutlineStyle = value ; Touch() ; }
		}

		public DRAROVEL_Bitmap OutlineBitmap
		{
			get { return FOutlineBitmap ; }
			set { FOutlineBitmap = value ; Touch() ; }
		}

		public DRAROVEL_BrushStyle OutlinePattern
		{
			get { return FOutlinePattern ; }
			set { FOutlinePattern = value ; Touch() ; }
		}

		public DRAROVEL_SymbolAbstract Symbol
		{
			get { return FSymbol ; }
			set { FSymbol = value ; Touch() ; }
		}

		public double SymbolRotate
		{
			get { return FSymbolRotate ; }
			set { FSymbolRotate = value ; Touch() ; }
		}

		public int SymbolGap
		{
			get { return FSymbolGap ; }
			set { FSymbolGap = value ; Touch() ; }
		}

		/// <summary>
		/// Sources that are not line params are ignored. The bitmaps and the symbol are copied by
		/// plain assignment like every other field.
		/// </summary>
		public override void Assign( LorlaRel.RTL.TPersistent _val )
		{
			DRAROVEL_ParamsLine src = _val as DRAROVEL_ParamsLine ;
			if ( src == null ) return ;
			FOffsetX = src.FOffsetX ;
			FOffsetY = src.FOffsetY ;
			FColor = src.FColor ;
			FWidth = src.FWidth ;
			FStyle = src.FStyle ;
			FBitmap = src.FBitmap ;
			FPattern = src.FPattern ;
			FOutlineColor = src.FOutlineColor ;
			FOutlineWidth = src.FOutlineWidth ;
			FOutlineStyle = src.FOutlineStyle ;
			FOutlineBitmap = src.FOutlineBitmap ;
			FOutlinePattern = src.FOutlinePattern ;
			FSymbol = src.FSymbol ;
			FSymbolRotate = src.FSymbolRotate ;
			FSymbolGap = src.FSymbolGap ;
			Touch() ;
		}

		/// <summary>
		/// Reads offsets, colours, widths, styles, patterns, symbol rotation and gap, each with the
		/// field's current value as its fallback. Touch is not called.
		/// </summary>
		public override void LoadFromConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			FOffsetX = paramsConfig.ReadInt( _cfg, "Line.OffsetX", FOffsetX ) ;
			FOffsetY = paramsConfig.ReadInt( _cfg, "Line.OffsetY", FOffsetY ) ;
			FColor = paramsConfig.ReadColor( _cfg, "Line.Color", FColor ) ;
			FWidth = paramsConfig.ReadInt( _cfg, "Line.Width", FWidth ) ;
			// Pen and brush styles are parsed by paramsConfig.ReadEnum from the member names that
			// SaveToConfig writes.
			FStyle = paramsConfig.ReadEnum( _cfg, "Line.Style", FStyle ) ;
			FPattern = paramsConfig.ReadEnum( _cfg, "Line.Pattern", FPattern ) ;
			FOutlineColor = paramsConfig.ReadColor( _cfg, "Line.OutlineColor", FOutlineColor ) ;
			FOutlineWidth = paramsConfig.ReadInt( _cfg, "Line.OutlineWidth", FOutlineWidth ) ;
			FOutlineStyle = paramsConfig.ReadEnum( _cfg, "Line.OutlineStyle", FOutlineStyle ) ;
			FOutlinePattern = paramsConfig.ReadEnum( _cfg, "Line.OutlinePattern", FOutlinePattern ) ;
			FSymbolRotate = paramsConfig.ReadDouble( _cfg, "Line.SymbolRotate", FSymbolRotate ) ;
			FSymbolGap = paramsConfig.ReadInt( _cfg, "Line.SymbolGap", FSymbolGap ) ;
		}

		/// <summary>
		/// Writes the same keys LoadFromConfig reads. Integers and the rotation are formatted in
		/// invariant culture, so the decimal separator does not depend on the machine.
		/// </summary>
		public override void SaveToConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			_cfg.WriteString( "Line.OffsetX", FOffsetX.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Line.OffsetY", FOffsetY.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Line.Color", paramsConfig.ColorText( FColor ) ) ;
			_cfg.WriteString( "Line.Width", FWidth.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Line.Style", FStyle.ToString() ) ;
			_cfg.WriteString( "Line.Pattern", FPattern.ToString() ) ;
			_cfg.WriteString( "Line.OutlineColor", paramsConfig.ColorText( FOutlineColor ) ) ;
			_cfg.WriteString( "Line.OutlineWidth", FOutlineWidth.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Line.OutlineStyle", FOutlineStyle.ToString() ) ;
			_cfg.WriteString( "Line.OutlinePattern", FOutlinePattern.ToString() ) ;
			// The "R" format keeps the double exact across a save and a load.
			_cfg.WriteString( "Line.SymbolRotate", FSymbolRotate.ToString( "R", System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Line.SymbolGap", FSymbolGap.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
		}

		/// <summary>
		/// Returns the shared singleton rather than a new metaclass on each call.
		/// </summary>
		public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_ParamsLine.MetaClass.Instance ;
		}

		public new class MetaClass : DRAROVEL_ParamsAbstract.MetaClass
		{
			public static readonly DRAROVEL_ParamsLine.MetaClass Instance = new DRAROVEL_ParamsLine.MetaClass() ;

			public override System.Type ActualType()
			{
				return typeof( DRAROVEL_ParamsLine ) ;
			}

			public override object @new()
			{
				// Gives a new line params with a black solid pen one pixel wide, outline width 0,
				// no bitmaps, no symbol and a symbol gap of 0.
				return new DRAROVEL_ParamsLine() ;
			}
		}
	}
}
