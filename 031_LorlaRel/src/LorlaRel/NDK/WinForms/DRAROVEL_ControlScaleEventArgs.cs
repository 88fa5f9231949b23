namespace LorlaRel.NDK.WinForms
{
	/// <summary>
	/// Object used as <see cref="DRAROVEL_ControlScale.OnChange"/> sender param.
	/// </summary>
	public class DRAROVEL_ControlScaleEventArgs : System.EventArgs
	{
		/// <summary>
		/// Point A
		/// </summary>
		internal DRAROVEL_Point ptA ;

		/// <summary>
		/// Point B
		/// </summary>
		internal DRAROVEL_Point ptB ;

		/// <summary>
		/// Calculated distance between point A and B.
		/// </summary>
		internal double distance ;

		/// <summary>
		/// Units.
		/// </summary>
		internal string units ;

		/// <summary>
		/// Initialize a new instance of the control scale event arguments
		/// class.
		/// </summary>
		/// <param name="_ptA">
		/// point A
		/// </param>
		/// <param name="_ptB">
		/// point B
		/// </param>
		/// <param name="_distance">
		/// distance in current scale values
		/// </param>
		/// <param name="_units">
		/// units of distance
		/// </param>
		public  DRAROVEL_ControlScaleEventArgs (
			DRAROVEL_Point _ptA ,
			DRAROVEL_Point _ptB ,
			double     _distance ,
			string     _units
		) : base ()
		{
			// The constructor only stores its arguments; the distance is taken as given and is not
			// recomputed from the two points.
			ptA       = _ptA ;
			ptB       = _ptB ;
			distance  = _distance ;
			units     = _units ;

		}

		/// <summary>
		/// Point A.
		/// </summary>
		public DRAROVEL_Point PointA {
			get { return ptA ; }
		}

		/// <summary>
		/// Point B.
		/// </summary>
		public DRAROVEL_Point PointB {
			get { return ptB ; }
		}

		/// <summary>
		/// Distance.
		/// </summary>
		public double Distance {
			get { return distance ; }
		}

		/// <summary>
		/// Units.
		/// </summary>
		public string Units {
			get { return units ; }
		}
	}
}
