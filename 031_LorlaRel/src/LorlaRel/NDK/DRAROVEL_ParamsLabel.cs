/*
 * Label parameters: visibility, duplicates, placement, alignment, box, font, colours, outline,
 * rotation and the field the text comes from, each behind a property whose setter calls Touch.
 * Assign copies these together with the X and Y offsets. LoadFromConfig and SaveToConfig map the
 * same fields to "Label." keys in the same order. MetaClass gives the runtime type and fresh
 * instances with the defaults below, which DRAROVEL_ParamsList uses to add or copy sections.
 */
namespace LorlaRel.NDK
{
	/// <summary>
	///   Label look: shown or not, duplicates allowed, the places tried (a set), alignment, box size (twips), font, colours, outline and rotation (radians; indirect adds the map rotation).
	/// </summary>
	public partial class DRAROVEL_ParamsLabel : DRAROVEL_ParamsVisible
	{
		internal bool FVisible = true ;
		internal bool FDuplicates = true ;
		internal DRAROVEL_LabelPosition FPosition = DRAROVEL_LabelPosition.UpRight ;
		internal DRAROVEL_LabelAlignment FAlignment = DRAROVEL_LabelAlignment.Single ;
		internal int FWidth = 1440 ;
		internal int FHeight = 1440 ;
		internal string FFontName = "Arial" ;
		internal int FFontSize = 160 ;
		internal DRAROVEL_FontStyle FFontStyle = DRAROVEL_FontStyle.None ;
		internal DRAROVEL_Color FFontColor = DRAROVEL_Color.Black ;
		internal DRAROVEL_Color FColor = DRAROVEL_Color.White ;
		internal int FOutlineWidth = 0 ;
		internal double FRotate = 0 ;
		internal bool FRotateIndirect = false ;
		internal string FField = "" ;

		/// <summary>
		/// Every setter here calls Touch even when the value is unchanged, unlike the
		/// change-checking setters of DRAROVEL_ParamsPixel.
		/// </summary>
		public bool Visible
		{
			get { return FVisible ; }
			set { FVisible = value ; Touch() ; }
		}

		public bool Duplicates
		{
			get { return FDuplicates ; }
			set { FDuplicates = value ; Touch() ; }
		}

		public DRAROVEL_LabelPosition Position
		{
			get { return FPosition ; }
			set { FPosition = value ; Touch() ; }
		}

		public DRAROVEL_LabelAlignment Alignment
		{
			get { return FAlignment ; }
			set { FAlignment = value ; Touch() ; }
		}

		public int Width
		{
			get { return FWidth ; }
			set { FWidth = value ; Touch() ; }
		}

		public int Height
		{
			get { return FHeight ; }
			set { FHeight = value ; Touch() ; }
		}

		public string FontName
		{
			get { return FFontName ; }
			set { FFontName = value ; Touch() ; }
		}

		public int FontSize
		{
			get { return FFontSize ; }
			set { FFontSize = value ; Touch() ; }
		}

		public DRAROVEL_FontStyle FontStyle
		{
			get { return FFontStyle ; }
			set { FFontStyle = value ; Touch() ; }
		}

		public DRAROVEL_Color FontColor
		{
			get { return FFontColor ; }
			set { FFontColor = value ; Touch() ; }
		}

		public DRAROVEL_Color Color
		{
			get { return FColor ; }
			set { FColor = value ; Touch() ; }
		}

		public int OutlineWidth
		{
			get { return FOutlineWidth ; }
			set { FOutlineWidth = value ; Touch() ; }
		}

		public double Rotate
		{
			get { return FRotate ; }
			set { FRotate = value ; Touch() ; }
		}

		public bool RotateIndirect
		{
			get { return FRotateIndirect ; }
			set { FRotateIndirect = value ; Touch() ; }
		}

		public string Field
		{
			get { return FField ; }
			set { FField = value ; Touch() ; }
		}

		/// <summary>
		/// A source of any other type is ignored without error. Fields are copied straight,
		/// bypassing the setters, so Touch runs once at the end instead of once per field.
		/// </summary>
		public override void Assign( LorlaRel.RTL.TPersistent _val )
		{
			DRAROVEL_ParamsLabel src = _val as DRAROVEL_ParamsLabel ;
			if ( src == null ) return ;
			// The offsets are not declared in this class but are copied along with the label's own
			// fields.
			FOffsetX = src.FOffsetX ;
			FOffsetY = src.FOffsetY ;
			FVisible = src.FVisible ;
			FDuplicates = src.FDuplicates ;
			FPosition = src.FPosition ;
			FAlignment = src.FAlignment ;
			FWidth = src.FWidth ;
			FHeight = src.FHeight ;
			FFontName = src.FFontName ;
			FFontSize = src.FFontSize ;
			FFontStyle = src.FFontStyle ;
			FFontColor = src.FFontColor ;
			FColor = src.FColor ;
			FOutlineWidth = src.FOutlineWidth ;
			FRotate = src.FRotate ;
			FRotateIndirect = src.FRotateIndirect ;
			FField = src.FField ;
			Touch() ;
		}

		/// <summary>
		/// Fields are read in the order SaveToConfig writes them, and each read gets the field's
		/// current value as its fallback. Loading assigns the fields directly and calls no Touch.
		/// </summary>
		public override void LoadFromConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			FOffsetX = paramsConfig.ReadInt( _cfg, "Label.OffsetX", FOffsetX ) ;
			FOffsetY = paramsConfig.ReadInt( _cfg, "Label.OffsetY", FOffsetY ) ;
			FVisible = paramsConfig.ReadBool( _cfg, "Label.Visible", FVisible ) ;
			FDuplicates = paramsConfig.ReadBool( _cfg, "Label.Duplicates", FDuplicates ) ;
			// Position, alignment and font style come back from the member names that SaveToConfig
			// writes with ToString.
			FPosition = paramsConfig.ReadEnum( _cfg, "Label.Position", FPosition ) ;
			FAlignment = paramsConfig.ReadEnum( _cfg, "Label.Alignment", FAlignment ) ;
			FWidth = paramsConfig.ReadInt( _cfg, "Label.Width", FWidth ) ;
			FHeight = paramsConfig.ReadInt( _cfg, "Label.Height", FHeight ) ;
			// Font name and field are plain strings, read with no conversion.
			FFontName = _cfg.ReadString( "Label.FontName", FFontName ) ;
			FFontSize = paramsConfig.ReadInt( _cfg, "Label.FontSize", FFontSize ) ;
			FFontStyle = paramsConfig.ReadEnum( _cfg, "Label.FontStyle", FFontStyle ) ;
			FFontColor = paramsConfig.ReadColor( _cfg, "Label.FontColor", FFontColor ) ;
			FColor = paramsConfig.ReadColor( _cfg, "Label.Color", FColor ) ;
			FOutlineWidth = paramsConfig.ReadInt( _cfg, "Label.OutlineWidth", FOutlineWidth ) ;
			// Rotation is saved in the round-trip "R" format, so a value such as
			// 0.7853981633974483 radians reads back as the same double.
			FRotate = paramsConfig.ReadDouble( _cfg, "Label.Rotate", FRotate ) ;
			FRotateIndirect = paramsConfig.ReadBool( _cfg, "Label.RotateIndirect", FRotateIndirect ) ;
			FField = _cfg.ReadString( "Label.Field", FField ) ;
		}

		/// <summary>
		/// Writes every field as text in invariant culture: integers as digits, booleans as TRUE or
		/// FALSE, enums by member name and colours through paramsConfig.ColorText.
		/// </summary>
		public override void SaveToConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			_cfg.WriteString( "Label.OffsetX", FOffsetX.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Label.OffsetY", FOffsetY.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			// Writes TRUE or FALSE, the text that paramsConfig.ReadBool receives on loading.
			_cfg.WriteString( "Label.Visible", FVisible ? "TRUE" : "FALSE" ) ;
			_cfg.WriteString( "Label.Duplicates", FDuplicates ? "TRUE" : "FALSE" ) ;
			_cfg.WriteString( "Label.Position", FPosition.ToString() ) ;
			_cfg.WriteString( "Label.Alignment", FAlignment.ToString() ) ;
			_cfg.WriteString( "Label.Width", FWidth.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Label.Height", FHeight.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Label.FontName", FFontName ) ;
			_cfg.WriteString( "Label.FontSize", FFontSize.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Label.FontStyle", FFontStyle.ToString() ) ;
			_cfg.WriteString( "Label.FontColor", paramsConfig.ColorText( FFontColor ) ) ;
			_cfg.WriteString( "Label.Color", paramsConfig.ColorText( FColor ) ) ;
			_cfg.WriteString( "Label.OutlineWidth", FOutlineWidth.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Label.Rotate", FRotate.ToString( "R", System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Label.RotateIndirect", FRotateIndirect ? "TRUE" : "FALSE" ) ;
			_cfg.WriteString( "Label.Field", FField ) ;
		}

		/// <summary>
		/// Returns the shared singleton, so every label params reports the same MetaClass object.
		/// </summary>
		public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_ParamsLabel.MetaClass.Instance ;
		}

		public new class MetaClass : DRAROVEL_ParamsAbstract.MetaClass
		{
			public static readonly DRAROVEL_ParamsLabel.MetaClass Instance = new DRAROVEL_ParamsLabel.MetaClass() ;

			public override System.Type ActualType()
			{
				return typeof( DRAROVEL_ParamsLabel ) ;
			}

			/// <summary>
			/// Gives a fresh instance with the field initialisers: visible, duplicates allowed,
			/// UpRight, a 1440 by 1440 twip box, Arial at 160, black text on white, outline width
			/// 0, no rotation and an empty field.
			/// </summary>
			public override object @new()
			{
				return new DRAROVEL_ParamsLabel() ;
			}
		}
	}
}
