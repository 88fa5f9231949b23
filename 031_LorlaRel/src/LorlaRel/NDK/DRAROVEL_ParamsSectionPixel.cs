/*
 * Adds a pixel params child and three Z settings to a section; the pixel params sit in FList, so
 * the base class copies, loads and saves them, while this class handles the Z fields itself after
 * calling the base.
 */
namespace LorlaRel.NDK
{
	/// <summary>
	///   Params section of a pixel layer: the pixel parameters and the Z handling of its 3D view
	///   (false Z, Z scale and normalization).
	/// </summary>
	public class DRAROVEL_ParamsSectionPixel : DRAROVEL_ParamsSection
	{
		internal DRAROVEL_ParamsPixel FPixel ;
		internal string FFalseZAsText = "" ;
		internal double FScaleZ = 1 ;
		internal DRAROVEL_3DNormalizationType FNormalizedZ ;

		public DRAROVEL_ParamsSectionPixel()
		{
			// Parent is set before the child is listed so the pixel params can read the section
			// through it, and listing it lets the inherited loops reach it.
			FPixel = new DRAROVEL_ParamsPixel() ;
			FPixel.Parent = this ;
			FList.Add( FPixel ) ;
		}

		public DRAROVEL_ParamsPixel Pixel { get { return FPixel ; } }

		/// <summary>False Z as text: a number, or a field name.</summary>
		public string FalseZAsText
		{
			get { return FFalseZAsText ; }
			set { if ( FFalseZAsText != value ) { FFalseZAsText = value ?? "" ; Touch() ; } }
		}

		/// <summary>False Z: the number of FalseZAsText, 0 when it is not one.</summary>
		public double FalseZ
		{
			get
			{
				double v ;
				// Parsing uses the invariant culture with no thousands separators: "2.5" gives
				// 2.5, while a field name such as "HEIGHT", or "2,5", gives 0.
				return double.TryParse( FFalseZAsText, System.Globalization.NumberStyles.Float,
				                        System.Globalization.CultureInfo.InvariantCulture, out v ) ? v : 0 ;
			}
		}

		public double ScaleZ
		{
			get { return FScaleZ ; }
			set { if ( FScaleZ != value ) { FScaleZ = value ; Touch() ; } }
		}

		public DRAROVEL_3DNormalizationType NormalizedZ
		{
			get { return FNormalizedZ ; }
			set { if ( FNormalizedZ != value ) { FNormalizedZ = value ; Touch() ; } }
		}

		public override void Assign( LorlaRel.RTL.TPersistent _val )
		{
			// The base call copies visibility, query, legend and the pixel params; the Z fields
			// below are copied only when the source is also a pixel section.
			base.Assign( _val ) ;
			DRAROVEL_ParamsSectionPixel src = _val as DRAROVEL_ParamsSectionPixel ;
			if ( src == null ) return ;
			FFalseZAsText = src.FFalseZAsText ;
			FScaleZ = src.FScaleZ ;
			FNormalizedZ = src.FNormalizedZ ;
		}

		public override void LoadFromConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			base.LoadFromConfig( _cfg ) ;
			FFalseZAsText = _cfg.ReadString( "FalseZ", FFalseZAsText ) ;
			double v ;
			// A missing or unreadable ScaleZ keeps the current value.
			if ( double.TryParse( _cfg.ReadString( "ScaleZ", "" ), System.Globalization.NumberStyles.Float,
			                      System.Globalization.CultureInfo.InvariantCulture, out v ) )
				FScaleZ = v ;
			// Unlike ScaleZ, NormalizedZ does not fall back to the current value: any text other
			// than Max, including a missing key, yields None.
			FNormalizedZ = LorlaRel.RTL.__Global.CompareText( _cfg.ReadString( "NormalizedZ", "" ), "Max" ) == 0
			               ? DRAROVEL_3DNormalizationType.Max : DRAROVEL_3DNormalizationType.None ;
		}

		public override void SaveToConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			base.SaveToConfig( _cfg ) ;
			_cfg.WriteString( "FalseZ", FFalseZAsText, "" ) ;
			// The round-trip format writes a double that parses back to the same value.
			_cfg.WriteString( "ScaleZ", FScaleZ.ToString( "R", System.Globalization.CultureInfo.InvariantCulture ), "1" ) ;
			_cfg.WriteString( "NormalizedZ", FNormalizedZ == DRAROVEL_3DNormalizationType.Max ? "Max" : "None", "None" ) ;
		}

		public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_ParamsSectionPixel.MetaClass.Instance ;
		}

		public new class MetaClass : DRAROVEL_ParamsSection.MetaClass
		{
			public static readonly new DRAROVEL_ParamsSectionPixel.MetaClass Instance = new DRAROVEL_ParamsSectionPixel.MetaClass() ;

			protected internal MetaClass() { }

			public override System.Type ActualType()
			{
				return typeof( DRAROVEL_ParamsSectionPixel ) ;
			}

			public override object @new()
			{
				return new DRAROVEL_ParamsSectionPixel() ;
			}
		}
	}
}
