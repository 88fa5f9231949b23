namespace LorlaRel.NDK
{
	public partial class DRAROVEL_ParamsLabel
	{
		internal bool FAllocator = true ;

		/// <summary>
		///   Labels go through the label allocator (a label overlapping one drawn before is
		///   left out); false draws every label.
		/// </summary>
		public bool Allocator
		{
			get { return FAllocator ; }
			set { FAllocator = value ; Touch() ; }
		}
	}
}
