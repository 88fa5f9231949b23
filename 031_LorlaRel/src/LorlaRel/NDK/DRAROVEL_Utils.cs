namespace LorlaRel.NDK
{
	/// <summary>
	///   Shared catalogues.
	/// </summary>
	public static partial class DRAROVEL_Utils
	{
		/// <summary>
		///   The coordinate system units.
		/// </summary>
		public static DRAROVEL_CSUnitsList CSUnitsList { get; } = new DRAROVEL_CSUnitsList();
	}
}
