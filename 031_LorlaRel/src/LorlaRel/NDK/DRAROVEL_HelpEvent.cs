namespace LorlaRel.NDK
{
	/// <summary>
	///   Handler of a help request.
	/// </summary>
	public delegate void DRAROVEL_HelpEvent( object _sender, DRAROVEL_HelpEventArgs _e );
}
