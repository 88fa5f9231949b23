/*
 * Holds two nested enums: the images a grid cell can show for inspection, flow-direction and
 * multi-document states, and the scan type.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    public class Enums
    {
        public enum CellImage
        {
            NoImage,
            InspCombined,
            InspAbandoned,
            InspCompleted,
            MultiInspections,
            FlowDir1,
            FlowDir2,
            MultiDocuments
        }

        public enum ScanType { None, ScanEx, CleverScan }
    }
}
