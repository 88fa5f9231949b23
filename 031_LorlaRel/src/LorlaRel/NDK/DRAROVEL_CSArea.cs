using System;

namespace LorlaRel.NDK {
	/// <summary>
	///   Area of use of a coordinate system: the EPSG area code, its name and its extent in degrees.
	/// </summary>
	public class DRAROVEL_CSArea : DRAROVEL_CSAbstract
	{
		/// <summary>
		///   Create an area.
		/// </summary>
		/// <param name="_epsg">EPSG ID code</param>
		/// <param name="_name">name</param>
		public DRAROVEL_CSArea( int _epsg, String _name ) : base( _epsg, _name )
		{
		}

		/// <summary>
		///   Extent of the area (longitude/latitude in degrees).
		/// </summary>
		public DRAROVEL_Extent Extent { get ; set ; }
	}
}
