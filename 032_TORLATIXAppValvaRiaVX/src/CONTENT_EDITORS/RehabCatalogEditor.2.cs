using System.Data.Entity.Core.Objects.DataClasses;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.CardView;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation;

using TORLATIX.Core.IO;

using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.DataExchange.IO;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EF.Mapping;
using TORLATIX.ValvaRia.Transfer.Import.SxG;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.Data;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data.Mappings;
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.ValvaRia.Reporting.UI.Data;
using TORLATIX.ValvaRia.Core.Models.Rehabilitation;
using TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    /// <summary>
    /// Raised with true when the repair catalog has finished loading, false otherwise.
    /// </summary>
    public delegate void RehabCatalogEditor_OnLoadedStatus(object sender, bool catalogLoaded);
    /// <summary>
    /// Reports progress with a status text and a numeric value; the range of the value is left to
    /// the raiser.
    /// </summary>
    public delegate void RehabCatalogEditor_OnUpdateProgress(object sender, string text1, int value);
}
