/*
 * Declares the rehab catalog editor's two callback delegate types, which have the same shape as
 * the observation catalog editor's pair. After the sender, one carries a loaded flag and the other
 * a progress text with an integer value.
 */
using System.Data.Entity.Core.Objects.DataClasses;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;


using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.Data;
using System.Data.Entity.Core.Objects;
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public delegate void RehabCatalogEditor_OnLoadedStatus(object sender, bool catalogLoaded);
    public delegate void RehabCatalogEditor_OnUpdateProgress(object sender, string text, int value);
}
