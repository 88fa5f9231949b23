namespace TORLATIX.ValvaRia
{
	/// <summary>
	/// Value of SECTION.OBJ_FlowDir for a flow that runs back to the section's start node (against the
	/// drawing; numbered as TORLATIX.Data.Enums.InspectionDir.Backward).
	/// </summary>
	public static class WCFlowDirection
	{
		public const int NodeStart = 2;
	}
}
