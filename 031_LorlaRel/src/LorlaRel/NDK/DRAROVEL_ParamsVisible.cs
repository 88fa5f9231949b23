namespace LorlaRel.NDK
{
	/// <summary>
	///   Parameters of something drawn at a place: the shift of the drawing from that place
	///   (twips; negative values shift left or up).
	/// </summary>
	public abstract partial class DRAROVEL_ParamsVisible : DRAROVEL_ParamsSpecific
	{
		internal int FOffsetX ;
		internal int FOffsetY ;

		/// <summary>Shift to the right.</summary>
		public int OffsetX
		{
			get { return FOffsetX ; }
			set { FOffsetX = value ; Touch() ; }
		}

		/// <summary>Shift down.</summary>
		public int OffsetY
		{
			get { return FOffsetY ; }
			set { FOffsetY = value ; Touch() ; }
		}
	}
}
