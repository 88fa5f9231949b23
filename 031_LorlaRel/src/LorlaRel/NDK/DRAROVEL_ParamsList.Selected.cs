namespace LorlaRel.NDK
{
	public partial class DRAROVEL_ParamsList
	{
		internal int FSelected ;

		/// <summary>Index of the section Delete removes (0: the default section).</summary>
		public int Selected
		{
			get { return FSelected ; }
			set { FSelected = System.Math.Max( 0, System.Math.Min( value, FItems.Count - 1 ) ) ; }
		}

		/// <summary>
		///   Removes the selected section; the default section (index 0) stays. The one before
		///   becomes selected.
		/// </summary>
		public void Delete()
		{
			if ( FSelected <= 0 || FSelected >= FItems.Count ) return ;
			FItems.RemoveAt( FSelected ) ;
			FSelected-- ;
		}
	}
}
