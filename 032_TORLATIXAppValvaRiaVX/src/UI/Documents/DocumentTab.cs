/*
 * Document tab identifiers, numbered from Main = 0 to JobPosition = 5 in declaration order.
 */
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.Models;

namespace TORLATIX.App.ValvaRia.VX.UI.Documents
{
    public enum DocumentTab
    {
        Main = 0,
        Inspection,
        Observation,
        Job,
        Project,
        JobPosition
    }
}
