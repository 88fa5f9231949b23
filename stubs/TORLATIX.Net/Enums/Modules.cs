// Stand-in for TORLATIX.Net: licensable modules (the members 006, 026 and 032 name).
namespace TORLATIX.Net.Enums
{
	public enum Modules
	{
		Subscription2026,
		ComputerVX_ElectroScan,
		GSTREAMER,
		ElectroScan,
		LaserSpiral_Index,
		SectionInspection_AutonamingByNode_EditingNodeId,
		VideoVGA,
		VideoPanoramic,
		VideoSector,
		AccusticalLaser,
		WC_Inspects_Reporting,
		WC_Inspects_ElectroScan,
		WC_Transfer,
		ADVANCED_DATA_VALIDATION,
		DATA_VALIDATION,
	}
}
