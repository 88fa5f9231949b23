using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using TORLATIX.App.ValvaRia.VX.OBS_CONTROLS;

namespace TORLATIX.App.ValvaRia.VX
{
    // What the global metadata window takes of the program's windows: its dock manager and its panes'
    // titles and visibility. (The project's FormBase is the docked object list, not a window.)
    public partial class GlobalMetaForm
    {
        /// <summary>The window that opened the window's dialogs and loading boxes.</summary>
        public Form InstancingForm { get; private set; }

        /// <summary>The dock manager of the window's panes.</summary>
        public UltraDockManager DockManager { get; private set; }

        /// <summary>Gives the pane showing the control (or a control inside it) a title.</summary>
        public void SetDockWindowTitle(Control control, string title)
        {
            var pane = dockManager.PaneFromControl(control);
            if (pane != null)
                pane.Text = title;
        }

        /// <summary>Shows or closes the pane showing the control.</summary>
        public void SetDockWindowVisibility(Control control, bool visible)
        {
            var pane = dockManager.PaneFromControl(control);
            if (pane == null)
                return;
            if (visible)
                pane.Show();
            else
                pane.Close();
        }

        /// <summary>The window's title names the local project.</summary>
        private void UpdateWindowText()
        {
            Text = Path.GetFileName(m_localWCProject.ProjectPath?.TrimEnd('\\', '/'));
        }

        /// <summary>Reads the catalog of the project's default job (its section catalog), so the grids find its codes.</summary>
        private void PrepareCatalogHelper()
        {
            ObservationCatalogs.EnsureLoaded(m_localWCProject.GetSelectedOrDefaultJob()?.JOB_DefSectionCat_REF);
        }
    }
}
