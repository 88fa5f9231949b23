namespace LorlaRel.NDK
{
	/// <summary>
	///   Parameters of a projection. Angles are in radians, false easting/northing in metres.
	/// </summary>
	public partial class DRAROVEL_CSProjParameters
	{
		public double CentralMeridian;
		public double LatitudeOfOrigin;
		public double FalseEasting;
		public double FalseNorthing;
		public double StandardParallel_1;
		public double StandardParallel_2;
		public double ScaleFactor = 1;
	}
}
