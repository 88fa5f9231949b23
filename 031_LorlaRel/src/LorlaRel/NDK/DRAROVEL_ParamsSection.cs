/*
 * Keeps a section's visibility and its list of child params, and forwards Assign, load and save to
 * each child in list order, so a derived section only has to add its children to FList in its
 * constructor.
 */
using System.Collections.Generic;

namespace LorlaRel.NDK
{
	/// <summary>
	///   One section of a layer's params: whether it is visible, the params it holds (FList) and
	///   the shape being drawn with it (FShape, read by the params through their parent).
	/// </summary>
	public partial class DRAROVEL_ParamsSection : DRAROVEL_ParamsAbstract
	{
		internal object FShape ;

		internal bool FVisible = true ;

		public DRAROVEL_ParamsSection()
		{
			FList = new List<DRAROVEL_ParamsAbstract>() ;
		}

		/// <summary>
		///   Is the section drawn.
		/// </summary>
		public bool Visible
		{
			get { return FVisible ; }
			set
			{
				// Setting the same value returns early, so no Touch is raised for an unchanged
				// flag.
				if ( FVisible == value ) return ;
				FVisible = value ;
				Touch() ;
			}
		}

		public override void Assign( LorlaRel.RTL.TPersistent _val )
		{
			DRAROVEL_ParamsSection src = _val as DRAROVEL_ParamsSection ;
			if ( src == null ) return ;
			FVisible = src.FVisible ;
			FQuery = src.FQuery ; FLegend = src.FLegend ;
			// Children are paired by index up to the shorter list; FShape is not copied, and extra
			// children on either side keep their values.
			for ( int i = 0 ; i < FList.Count && i < src.FList.Count ; i++ )
				FList[i].Assign( src.FList[i] ) ;
			Touch() ;
		}

		public override void LoadFromConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			// Only a stored text matching the false text turns the section off; a missing key
			// reads as the true text, so the section stays visible.
			FVisible = LorlaRel.RTL.__Global.CompareText(
				_cfg.ReadString( "Visible", LorlaRel.RTL.__Global.BoolToStr( true, true ) ),
				LorlaRel.RTL.__Global.BoolToStr( false, true ) ) != 0 ;
			foreach ( DRAROVEL_ParamsAbstract p in FList )
				p.LoadFromConfig( _cfg ) ;
		}

		public override void SaveToConfig( DRAROVEL_ConfigAbstract _cfg )
		{
			_cfg.WriteString( "Visible", LorlaRel.RTL.__Global.BoolToStr( FVisible, true ) ) ;
			foreach ( DRAROVEL_ParamsAbstract p in FList )
				p.SaveToConfig( _cfg ) ;
		}

		public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_ParamsSection.MetaClass.Instance ;
		}

		public new class MetaClass : DRAROVEL_ParamsAbstract.MetaClass
		{
			public static readonly DRAROVEL_ParamsSection.MetaClass Instance = new DRAROVEL_ParamsSection.MetaClass() ;

			protected internal MetaClass() { }

			public override System.Type ActualType()
			{
				return typeof( DRAROVEL_ParamsSection ) ;
			}

			public override object @new()
			{
				return new DRAROVEL_ParamsSection() ;
			}
		}
	}
}
