namespace Internal
{
	/// <summary>
	///   One source pixel's part in a resampled pixel: the source index (negative for none) and
	///   its weight.
	/// </summary>
	internal struct PixelContribution
	{
		public int   Pix ;
		public float Node ;
	}

	/// <summary>
	///   The contributions to one resampled pixel: NumPoints entries of Points are used.
	/// </summary>
	internal struct PixelContributions
	{
		public int                 NumPoints ;
		public PixelContribution[] Points ;
	}

	/// <summary>
	///   Resampling kernel: the weight of a source pixel at the given distance.
	/// </summary>
	internal delegate float ScalingKernel( float _distance ) ;
}
