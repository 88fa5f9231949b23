using System;

namespace LorlaRel.NDK {
	/// <summary>
	///   Common ancestor of the coordinate system catalogue entries: an EPSG code with its WKT text.
	/// </summary>
	public abstract partial class DRAROVEL_CSAbstract : DRAROVEL_Object
	{
		private int     FEPSG ;
		private bool    FDeprecated ;

		/// <summary>
		///   Create an entry.
		/// </summary>
		/// <param name="_epsg">EPSG ID code</param>
		/// <param name="_wkt">WKT text (name)</param>
		protected DRAROVEL_CSAbstract( int _epsg, String _wkt )
		{
			FEPSG = _epsg ;
			WKT = _wkt ;
		}

		/// <summary>
		///   EPSG ID code.
		/// </summary>
		public int EPSG { get { return epsgCode() ; } }

		/// <summary>
		///   EPSG code behind EPSG; an entry that keeps its own code answers it here.
		/// </summary>
		protected virtual int epsgCode() { return FEPSG ; }

		/// <summary>
		///   WKT text of the entry.
		/// </summary>
		public String WKT { get ; set ; }

		/// <summary>
		///   Text shown in lists (set by the list helpers).
		/// </summary>
		public String DescriptionEx { get ; set ; }

		/// <summary>
		///   Name for the user: WKT with the EPSG code, marked when deprecated.
		/// </summary>
		public virtual String FriendlyName
		{
			get {
				String result = String.Format( "{0} (EPSG:{1})", WKT, FEPSG ) ;
				if( FDeprecated )
					result = result + " [deprecated]" ;
				return result ;
			}
		}

		/// <summary>
		///   True if the entry is deprecated.
		/// </summary>
		public bool Deprecated { get { return FDeprecated ; } }

		/// <summary>
		///   Mark the entry as deprecated (or not).
		/// </summary>
		/// <param name="_deprecated">new state</param>
		public void MarkDeprecated( bool _deprecated )
		{
			FDeprecated = _deprecated ;
		}

		/// <summary>
		///   Copy of this entry, kept by a list when a probe must be stored.
		/// </summary>
		protected internal virtual DRAROVEL_CSAbstract CreateCopy()
		{
			return (DRAROVEL_CSAbstract)MemberwiseClone() ;
		}

		/// <inheritdoc/>
		public override String ToString()
		{
			return DescriptionEx ?? WKT ;
		}
	}
}
