using System.Collections.Generic;

namespace LorlaRel.NDK
{
	/// <summary>
	///   The sections of a layer's params. The first section is the default one and always
	///   exists once SetUp has given the section type; Add appends sections of that type.
	/// </summary>
	public partial class DRAROVEL_ParamsList : DRAROVEL_ObjectDisposable
	{
		internal List<DRAROVEL_ParamsSection> FItems = new List<DRAROVEL_ParamsSection>() ;

		/// <summary>
		///   Starts the list anew with _section as its only (default) section.
		/// </summary>
		public void SetUp( DRAROVEL_ParamsSection _section )
		{
			FItems.Clear() ;
			FItems.Add( _section ) ;
		}

		public int Count
		{
			get { return FItems.Count ; }
		}

		public DRAROVEL_ParamsSection this[ int _index ]
		{
			get { return FItems[_index] ; }
		}

		/// <summary>
		///   Appends a new section of the type of the default one.
		/// </summary>
		public void Add()
		{
			FItems.Add( (DRAROVEL_ParamsSection)FItems[0].GetMetaClass().@new() ) ;
		}

		/// <summary>
		///   Removes all sections but the default one.
		/// </summary>
		public void Clear()
		{
			if ( FItems.Count > 1 )
				FItems.RemoveRange( 1, FItems.Count - 1 ) ;
		}

		/// <summary>
		///   Removes all sections but the default one and gives that one its default values.
		/// </summary>
		public void ClearAndSetDefaults()
		{
			Clear() ;
			if ( FItems.Count > 0 )
				FItems[0] = (DRAROVEL_ParamsSection)FItems[0].GetMetaClass().@new() ;
		}

		/// <summary>
		///   Marks all sections as unchanged.
		/// </summary>
		public void ResetSerial()
		{
			foreach ( DRAROVEL_ParamsSection s in FItems )
				s.FSerial = 0 ;
		}

		/// <summary>
		///   Makes this list a copy of _source: as many sections, of its types, with its values.
		/// </summary>
		public void Assign( DRAROVEL_ParamsList _source )
		{
			FItems.Clear() ;
			foreach ( DRAROVEL_ParamsSection s in _source.FItems )
			{
				DRAROVEL_ParamsSection n = (DRAROVEL_ParamsSection)s.GetMetaClass().@new() ;
				n.Assign( s ) ;
				FItems.Add( n ) ;
			}
		}

		protected internal override void doDestroy()
		{
			FItems.Clear() ;
			base.doDestroy() ;
		}
	}
}
