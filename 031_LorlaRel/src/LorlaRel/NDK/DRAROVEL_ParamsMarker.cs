/*
 * Marker parameters for points, with one property per field whose setter calls Touch. Assign
 * copies every field plus the X and Y offsets and then calls Touch once. LoadFromConfig and
 * SaveToConfig map the fields to "Marker." keys in the same order. The two bitmaps and the symbol
 * have no keys, so a load leaves them as they are and a save omits them. Other partial parts add
 * text forms of the colour, size and outline width.
 */
namespace LorlaRel.NDK
{
	/// <summary>
	///   Marker look of points: style, size (twips; negative is pixels), fill colour, bitmap or hatch, outline and an optional symbol drawn instead, rotated by SymbolRotate (radians; added to the map rotation when indirect).
	/// </summary>
	public partial class DRAROVEL_ParamsMarker : DRAROVEL_ParamsVisible
	{
		internal DRAROVEL_MarkerStyle FStyle = DRAROVEL_MarkerStyle.Box ;
		/// <summary>
		/// Starts at 150 twips; a negative size would count pixels instead.
		/// </summary>
		internal int FSize = 150 ;
		internal DRAROVEL_Color FColor = DRAROVEL_Color.Gray ;
		internal DRAROVEL_Bitmap FBitmap = null ;
		internal DRAROVEL_BrushStyle FPattern = DRAROVEL_BrushStyle.Solid ;
		internal DRAROVEL_Color FOutlineColor = DRAROVEL_Color.Black ;
		/// <summary>
		/// -1 gives an outline one pixel wide.
		/// </summary>
		internal int FOutlineWidth = -1 ;
		internal DRAROVEL_PenStyle FOutlineStyle = DRAROVEL_PenStyle.Solid ;
		internal DRAROVEL_Bitmap FOutlineBitmap = null ;
		internal DRAROVEL_BrushStyle FOutlinePattern = DRAROVEL_BrushStyle.Solid ;
		internal DRAROVEL_SymbolAbstract FSymbol = null ;
		internal double FSymbolRotate = 0 ;
		internal bool FSymbolRotateIndirect = false ;

		/// <summary>
		/// Each setter assigns and calls Touch, even when the new value equals the old one.
		/// </summary>
		public DRAROVEL_MarkerStyle Style
		{
			get { return FStyle ; }
			set { FStyle = value ; Touch() ; }
		}

		public int Size
		{
			get { return FSize ; }
			set { FSize = value ; Touch() ; }
		}

		public DRAROVEL_Color Color
		{
			get { return FColor ; }
			set { FColor = value ; Touch() ; }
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

		public bool SymbolRotateIndirect
		{
			get { return FSymbolRotateIndirect ; }
			set { FSymbolRotateIndirect = value ; Touch() ; }
		}

		/// <summary>
		/// A source that is not marker params is ignored. Fields are copied directly, bypassing the
		/// setters, and Touch runs once after all of them.
		/// </summary>
		public override void Assign( LorlaRel.RTL.TPersistent _val )
		{
			DRAROVEL_ParamsMarker src = _val as DRAROVEL_ParamsMarker ;
			if ( src == null ) return ;
			FOffsetX = src.FOffsetX ;
			FOffsetY = src.FOffsetY ;
			FStyle = src.FStyle ;
			FSize = src.FSize ;
			FColor = src.FColor ;
			FBitmap = src.FBitmap ;
			FPattern = src.FPattern ;
			FOutlineColor = src.FOutlineColor ;
			FOutlineWidth = src.FOutlineWidth ;
			FOutlineStyle = src.FOutlineStyle ;
			FOutlineBitmap = src.FOutlineBitmap ;
			FOutlinePattern = src.FOutlinePattern ;
			FSymbol = src.FSymbol ;
			FSymbolRotate = src.FSymbolRotate ;
			FSymbolRotateIndirect = src.FSymbolRotateIndirect ;
			Touch() ;
		}

		/// <summary>
		/// Each read gets the field's current value as its fallback. The fields are set without
		/// Touch.
		/// </summary>
		public override void LoadFromConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			FOffsetX = paramsConfig.ReadInt( _cfg, "Marker.OffsetX", FOffsetX ) ;
			FOffsetY = paramsConfig.ReadInt( _cfg, "Marker.OffsetY", FOffsetY ) ;
			// Style and the two patterns come back from the enum member names that SaveToConfig
			// writes.
			FStyle = paramsConfig.ReadEnum( _cfg, "Marker.Style", FStyle ) ;
			FSize = paramsConfig.ReadInt( _cfg, "Marker.Size", FSize ) ;
			FColor = paramsConfig.ReadColor( _cfg, "Marker.Color", FColor ) ;
			FPattern = paramsConfig.ReadEnum( _cfg, "Marker.Pattern", FPattern ) ;
			FOutlineColor = paramsConfig.ReadColor( _cfg, "Marker.OutlineColor", FOutlineColor ) ;
			FOutlineWidth = paramsConfig.ReadInt( _cfg, "Marker.OutlineWidth", FOutlineWidth ) ;
			FOutlineStyle = paramsConfig.ReadEnum( _cfg, "Marker.OutlineStyle", FOutlineStyle ) ;
			FOutlinePattern = paramsConfig.ReadEnum( _cfg, "Marker.OutlinePattern", FOutlinePattern ) ;
			FSymbolRotate = paramsConfig.ReadDouble( _cfg, "Marker.SymbolRotate", FSymbolRotate ) ;
			// Reads the TRUE or FALSE text that SaveToConfig writes for this switch.
			FSymbolRotateIndirect = paramsConfig.ReadBool( _cfg, "Marker.SymbolRotateIndirect", FSymbolRotateIndirect ) ;
		}

		/// <summary>
		/// Writes integers and the rotation in invariant culture, the rotation in the round-trip
		/// "R" format, booleans as TRUE or FALSE and enums by name.
		/// </summary>
		public override void SaveToConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			_cfg.WriteString( "Marker.OffsetX", FOffsetX.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Marker.OffsetY", FOffsetY.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Marker.Style", FStyle.ToString() ) ;
			_cfg.WriteString( "Marker.Size", FSize.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			// Colours are written through paramsConfig.ColorText. This is a separate path from the
			// ColorAsText property, which uses DRAROVEL_ParamsRender.colorText and the RENDERER
			// text.
			_cfg.WriteString( "Marker.Color", paramsConfig.ColorText( FColor ) ) ;
			_cfg.WriteString( "Marker.Pattern", FPattern.ToString() ) ;
			_cfg.WriteString( "Marker.OutlineColor", paramsConfig.ColorText( FOutlineColor ) ) ;
			_cfg.WriteString( "Marker.OutlineWidth", FOutlineWidth.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Marker.OutlineStyle", FOutlineStyle.ToString() ) ;
			_cfg.WriteString( "Marker.OutlinePattern", FOutlinePattern.ToString() ) ;
			_cfg.WriteString( "Marker.SymbolRotate", FSymbolRotate.ToString( "R", System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Marker.SymbolRotateIndirect", FSymbolRotateIndirect ? "TRUE" : "FALSE" ) ;
		}

		/// <summary>
		/// Returns the one shared MetaClass instance.
		/// </summary>
		public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_ParamsMarker.MetaClass.Instance ;
		}

		public new class MetaClass : DRAROVEL_ParamsAbstract.MetaClass
		{
			public static readonly DRAROVEL_ParamsMarker.MetaClass Instance = new DRAROVEL_ParamsMarker.MetaClass() ;

			public override System.Type ActualType()
			{
				return typeof( DRAROVEL_ParamsMarker ) ;
			}

			public override object @new()
			{
				// Gives a fresh instance: Box style, 150 twips, gray fill, solid pattern, a black
				// solid outline one pixel wide, no bitmaps, no symbol and no rotation.
				return new DRAROVEL_ParamsMarker() ;
			}
		}
	}
}
