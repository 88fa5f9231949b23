/*
 * Holds the settings for drawing polygon areas and their outlines, each behind a property whose
 * setter stores the value and calls Touch so the inherited Serial counts the change. Assign copies
 * another area's settings, including the inherited offsets, and then touches once. LoadFromConfig
 * and SaveToConfig move the same values to and from keys prefixed "Area." in the config's current
 * section. The layer's applyRender replaces Color, OutlineColor and OutlineWidth with the render's
 * colour and size when they hold RenderColor or GIS_RENDER_SIZE.
 */
namespace LorlaRel.NDK
{
	/// <summary>
	///   Area look of polygons: fill colour, bitmap or hatch, the outline (colour, width in twips, style, pen fill, back colour of hatched outlines) and symbols filling the area or repeated along the outline.
	/// </summary>
	public class DRAROVEL_ParamsArea : DRAROVEL_ParamsVisible
	{
		/// <summary>
		/// The fields are internal, so layer code such as applyRender reads and writes them
		/// directly; that bypasses the setters and leaves Serial unchanged.
		/// </summary>
		internal DRAROVEL_Color FColor = DRAROVEL_Color.Gray ;
		internal DRAROVEL_Bitmap FBitmap = null ;
		internal DRAROVEL_BrushStyle FPattern = DRAROVEL_BrushStyle.Solid ;
		internal DRAROVEL_Color FOutlineColor = DRAROVEL_Color.Black ;
		/// <summary>
		/// Of the area's sizes, only this one is compared with GIS_RENDER_SIZE and replaced by
		/// applyRender.
		/// </summary>
		internal int FOutlineWidth = -1 ;
		internal DRAROVEL_PenStyle FOutlineStyle = DRAROVEL_PenStyle.Solid ;
		internal DRAROVEL_Bitmap FOutlineBitmap = null ;
		internal DRAROVEL_BrushStyle FOutlinePattern = DRAROVEL_BrushStyle.Solid ;
		internal DRAROVEL_Color FOutlineBackcolor = DRAROVEL_Color.None ;
		internal DRAROVEL_SymbolAbstract FSymbol = null ;
		internal int FSymbolSize = 150 ;
		internal double FSymbolRotate = 0 ;
		internal int FSymbolGap = 0 ;
		internal DRAROVEL_SymbolAbstract FOutlineSymbol = null ;
		internal double FOutlineSymbolRotate = 0 ;
		internal int FOutlineSymbolGap = 0 ;

		public DRAROVEL_Color Color
		{
			get { return FColor ; }
			// Every setter calls Touch even when the new value equals the old one, so Serial
			// counts assignments rather than real changes.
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

		public DRAROVEL_Color OutlineBackcolor
		{
			get { return FOutlineBackcolor ; }
			set { FOutlineBackcolor = value ; Touch() ; }
		}

		public DRAROVEL_SymbolAbstract Symbol
		{
			get { return FSymbol ; }
			set { FSymbol = value ; Touch() ; }
		}

		public int SymbolSize
		{
			get { return FSymbolSize ; }
			set { FSymbolSize = value ; Touch() ; }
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

		public DRAROVEL_SymbolAbstract OutlineSymbol
		{
			get { return FOutlineSymbol ; }
			set { FOutlineSymbol = value ; Touch() ; }
		}

		public double OutlineSymbolRotate
		{
			get { return FOutlineSymbolRotate ; }
			set { FOutlineSymbolRotate = value ; Touch() ; }
		}

		public int OutlineSymbolGap
		{
			get { return FOutlineSymbolGap ; }
			set { FOutlineSymbolGap = value ; Touch() ; }
		}

		public override void Assign( LorlaRel.RTL.TPersistent _val )
		{
			// A source that is not an area leaves this object and its Serial unchanged.
			DRAROVEL_ParamsArea src = _val as DRAROVEL_ParamsArea ;
			if ( src == null ) return ;
			FOffsetX = src.FOffsetX ;
			FOffsetY = src.FOffsetY ;
			FColor = src.FColor ;
			FBitmap = src.FBitmap ;
			FPattern = src.FPattern ;
			FOutlineColor = src.FOutlineColor ;
			FOutlineWidth = src.FOutlineWidth ;
			FOutlineStyle = src.FOutlineStyle ;
			FOutlineBitmap = src.FOutlineBitmap ;
			FOutlinePattern = src.FOutlinePattern ;
			FOutlineBackcolor = src.FOutlineBackcolor ;
			FSymbol = src.FSymbol ;
			FSymbolSize = src.FSymbolSize ;
			FSymbolRotate = src.FSymbolRotate ;
			FSymbolGap = src.FSymbolGap ;
			FOutlineSymbol = src.FOutlineSymbol ;
			FOutlineSymbolRotate = src.FOutlineSymbolRotate ;
			FOutlineSymbolGap = src.FOutlineSymbolGap ;
			// Touch is called once, after all the fields are copied, so a whole Assign advances
			// Serial by one rather than once per field.
			Touch() ;
		}

		public override void LoadFromConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			// Each read passes the field's current value as its last argument. Bitmap,
			// OutlineBitmap, Symbol and OutlineSymbol are not read here, and Touch is not called,
			// so loading leaves Serial as it was.
			FOffsetX = paramsConfig.ReadInt( _cfg, "Area.OffsetX", FOffsetX ) ;
			FOffsetY = paramsConfig.ReadInt( _cfg, "Area.OffsetY", FOffsetY ) ;
			FColor = paramsConfig.ReadColor( _cfg, "Area.Color", FColor ) ;
			FPattern = paramsConfig.ReadEnum( _cfg, "Area.Pattern", FPattern ) ;
			FOutlineColor = paramsConfig.ReadColor( _cfg, "Area.OutlineColor", FOutlineColor ) ;
			FOutlineWidth = paramsConfig.ReadInt( _cfg, "Area.OutlineWidth", FOutlineWidth ) ;
			FOutlineStyle = paramsConfig.ReadEnum( _cfg, "Area.OutlineStyle", FOutlineStyle ) ;
			FOutlinePattern = paramsConfig.ReadEnum( _cfg, "Area.OutlinePattern", FOutlinePattern ) ;
			FOutlineBackcolor = paramsConfig.ReadColor( _cfg, "Area.OutlineBackcolor", FOutlineBackcolor ) ;
			FSymbolSize = paramsConfig.ReadInt( _cfg, "Area.SymbolSize", FSymbolSize ) ;
			FSymbolRotate = paramsConfig.ReadDouble( _cfg, "Area.SymbolRotate", FSymbolRotate ) ;
			FSymbolGap = paramsConfig.ReadInt( _cfg, "Area.SymbolGap", FSymbolGap ) ;
			FOutlineSymbolRotate = paramsConfig.ReadDouble( _cfg, "Area.OutlineSymbolRotate", FOutlineSymbolRotate ) ;
			FOutlineSymbolGap = paramsConfig.ReadInt( _cfg, "Area.OutlineSymbolGap", FOutlineSymbolGap ) ;
		}

		public override void SaveToConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			// Numbers are written with the invariant culture, so the text does not depend on the
			// machine's number settings. The bitmap and symbol fields are not written here either.
			_cfg.WriteString( "Area.OffsetX", FOffsetX.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Area.OffsetY", FOffsetY.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Area.Color", paramsConfig.ColorText( FColor ) ) ;
			// Enums are written by their member names.
			_cfg.WriteString( "Area.Pattern", FPattern.ToString() ) ;
			_cfg.WriteString( "Area.OutlineColor", paramsConfig.ColorText( FOutlineColor ) ) ;
			_cfg.WriteString( "Area.OutlineWidth", FOutlineWidth.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Area.OutlineStyle", FOutlineStyle.ToString() ) ;
			_cfg.WriteString( "Area.OutlinePattern", FOutlinePattern.ToString() ) ;
			_cfg.WriteString( "Area.OutlineBackcolor", paramsConfig.ColorText( FOutlineBackcolor ) ) ;
			_cfg.WriteString( "Area.SymbolSize", FSymbolSize.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			// The "R" round-trip format writes enough digits that parsing the text back gives the
			// same double.
			_cfg.WriteString( "Area.SymbolRotate", FSymbolRotate.ToString( "R", System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Area.SymbolGap", FSymbolGap.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Area.OutlineSymbolRotate", FOutlineSymbolRotate.ToString( "R", System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Area.OutlineSymbolGap", FOutlineSymbolGap.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
		}

		public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_ParamsArea.MetaClass.Instance ;
		}

		public new class MetaClass : DRAROVEL_ParamsAbstract.MetaClass
		{
			/// <summary>
			/// Every GetMetaClass call returns this one shared instance.
			/// </summary>
			public static readonly DRAROVEL_ParamsArea.MetaClass Instance = new DRAROVEL_ParamsArea.MetaClass() ;

			public override System.Type ActualType()
			{
				return typeof( DRAROVEL_ParamsArea ) ;
			}

			public override object @new()
			{
				return new DRAROVEL_ParamsArea() ;
			}
		}
	}
}
