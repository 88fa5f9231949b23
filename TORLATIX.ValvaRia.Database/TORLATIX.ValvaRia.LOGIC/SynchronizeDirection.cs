namespace TORLATIX.ValvaRia.LOGIC
{
	/// <summary>Which way MetaSynchronizer copies meta rows.</summary>
	public enum SynchronizeDirection
	{
		GlobalToLocal,
		LocalToGlobal,
	}
}
