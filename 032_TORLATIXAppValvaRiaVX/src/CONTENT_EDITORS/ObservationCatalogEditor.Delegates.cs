/*
 * Declares two callback delegate types for the observation catalog editor. Both take the sending
 * object first. One passes a flag for whether a catalog finished loading, and the other passes a
 * progress text with an integer value.
 */
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.LOGIC;


using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.UI;
using System.Data.Entity.Core.Objects;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public delegate void ObservationCatalogEditor_OnLoadedStatus(object sender, bool catalogLoaded);
    public delegate void ObservationCatalogEditor_OnUpdateProgress(object sender, string text, int value);
}
