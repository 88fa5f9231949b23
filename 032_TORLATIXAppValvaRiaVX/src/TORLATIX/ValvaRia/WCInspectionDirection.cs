namespace TORLATIX.ValvaRia
{
	/// <summary>
	/// Value of INS_InspectionDir for an inspection from the section's to node (TORLATIX.Data.Enums.InspectionDir.Backward).
	/// </summary>
	public static class WCInspectionDirection
	{
		public const int Reversed = 2;
	}
}
