using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class MainForm : Form, IMainForm
	{
		private System.ComponentModel.IContainer components;
		private UltraToolbarsManager tlbrManager;
		private UltraDockManager dockManager;
		private Panel panelProjects;
		private Panel panelSections;
		private Panel panelNodes;
		private Panel panelObservations;
		private Panel panelVideo;
		private Panel panelMain;
		private StatusStrip statusBar;
		private ToolStripStatusLabel statusLicense;
		private ToolStripStatusLabel statusProject;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				components?.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			tlbrManager = new UltraToolbarsManager(components);
			dockManager = new UltraDockManager(components);
			panelProjects = new Panel { Name = "PROJECTS" };
			panelSections = new Panel { Name = "SECTIONS" };
			panelNodes = new Panel { Name = "NODES" };
			panelObservations = new Panel { Name = "OBSERVATIONS" };
			panelVideo = new Panel { Name = "VIDEO" };
			panelMain = new Panel { Name = "MAIN", Dock = DockStyle.Fill };
			statusBar = new StatusStrip();
			statusLicense = new ToolStripStatusLabel { Name = "statusLicense" };
			statusProject = new ToolStripStatusLabel { Name = "statusProject", Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
			SuspendLayout();

			statusBar.Items.AddRange(new ToolStripItem[] { statusProject, statusLicense });

			ClientSize = new System.Drawing.Size(1280, 800);
			Controls.Add(panelMain);
			Controls.Add(statusBar);
			Name = "MainForm";
			StartPosition = FormStartPosition.CenterScreen;
			WindowState = FormWindowState.Maximized;

			tlbrManager.DockWithinContainer = this;
			dockManager.HostControl = this;
			dockManager.DockAreas.Add(new DockAreaPane(DockedLocation.DockedLeft, "AREA_LEFT") { Size = new System.Drawing.Size(260, 0) })
				.Add(new DockableControlPane("PROJECTS", TORLATIX.Core.Translation.Txt(CLASS_NAME, "Pane_Projects", "Projects"), panelProjects));
			var bottom = dockManager.DockAreas.Add(new DockAreaPane(DockedLocation.DockedBottom, "AREA_BOTTOM") { Size = new System.Drawing.Size(0, 240) });
			bottom.Add(new DockableControlPane("OBSERVATIONS", TORLATIX.Core.Translation.Txt(CLASS_NAME, "Pane_Observations", "Observations"), panelObservations));
			var right = dockManager.DockAreas.Add(new DockAreaPane(DockedLocation.DockedRight, "AREA_RIGHT") { Size = new System.Drawing.Size(360, 0) });
			right.Add(new DockableControlPane("VIDEO", TORLATIX.Core.Translation.Txt(CLASS_NAME, "Pane_Video", "Video"), panelVideo));
			var top = dockManager.DockAreas.Add(new DockAreaPane(DockedLocation.DockedTop, "AREA_TOP") { Size = new System.Drawing.Size(0, 260), ChildPaneStyle = ChildPaneStyle.TabGroup });
			top.Add(new DockableControlPane("SECTIONS", TORLATIX.Core.Translation.Txt(CLASS_NAME, "Pane_Sections", "Sections"), panelSections));
			top.Add(new DockableControlPane("NODES", TORLATIX.Core.Translation.Txt(CLASS_NAME, "Pane_Nodes", "Nodes"), panelNodes));

			ResumeLayout(false);
			PerformLayout();
		}
	}
}
