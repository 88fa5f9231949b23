/*
 * Chart parameters for a shape: a size and a values text, copied from another chart by Assign and
 * read or written under "Chart." keys. The setters and Assign call Touch, while LoadFromConfig
 * sets the fields directly without it. MetaClass lets generic code ask for the runtime type or for
 * a new instance that has the defaults below.
 */
namespace LorlaRel.NDK
{
	/// <summary>
	///   Chart drawn at shapes: size (twips) and the values, a colon-separated list.
	/// </summary>
	public partial class DRAROVEL_ParamsChart : DRAROVEL_ParamsSpecific
	{
		internal int FSize = 600 ;
		internal string FValues = "" ;

		public int Size
		{
			get { return FSize ; }
			set { FSize = value ; Touch() ; }
		}

		public string Values
		{
			get { return FValues ; }
			set { FValues = value ; Touch() ; }
		}

		/// <summary>
		/// A source of any other type is ignored. Otherwise both fields are copied straight,
		/// bypassing the setters, and Touch runs once at the end.
		/// </summary>
		public override void Assign( LorlaRel.RTL.TPersistent _val )
		{
			DRAROVEL_ParamsChart src = _val as DRAROVEL_ParamsChart ;
			if ( src == null ) return ;
			FSize = src.FSize ;
			FValues = src.FValues ;
			Touch() ;
		}

		/// <summary>
		/// Each read gets the field's current value as its fallback.
		/// </summary>
		public override void LoadFromConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			FSize = paramsConfig.ReadInt( _cfg, "Chart.Size", FSize ) ;
			FValues = _cfg.ReadString( "Chart.Values", FValues ) ;
		}

		public override void SaveToConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			_cfg.WriteString( "Chart.Size", FSize.ToString( System.Globalization.CultureInfo.InvariantCulture ) ) ;
			_cfg.WriteString( "Chart.Values", FValues ) ;
		}

		public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_ParamsChart.MetaClass.Instance ;
		}

		public new class MetaClass : DRAROVEL_ParamsAbstract.MetaClass
		{
			public static readonly DRAROVEL_ParamsChart.MetaClass Instance = new DRAROVEL_ParamsChart.MetaClass() ;

			public override System.Type ActualType()
			{
				return typeof( DRAROVEL_ParamsChart ) ;
			}

			/// <summary>
			/// Returns a fresh instance with size 600 and empty values. DRAROVEL_ParamsList builds
			/// its added and copied sections through this call.
			/// </summary>
			public override object @new()
			{
				return new DRAROVEL_ParamsChart() ;
			}
		}
	}
}
