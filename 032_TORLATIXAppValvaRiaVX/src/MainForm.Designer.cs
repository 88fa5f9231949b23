using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.App.ValvaRia.VX.LOGIC.NamedPipe;
using TORLATIX.Core.UI.Ribbon;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.WebIntegration.UI;
using TORLATIX.ValvaRia.WebIntegration.UI.Enterprise;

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
		private ListView listProjects;
		private EnterpriseProjectGroupsControl tlbrEnterpriseProjectGroups;
		private Timer m_TimerCheckFreeSpace;
		private RibbonCustomization ribbonCustomization;

		// The state of the web and enterprise logins, the catalog editor, the named pipe server and
		// the viewer's temporary folder, as the main window's code uses them.
		private WebProjectManageForm m_WebProjectManager;
		private WebLoginHandler webLoginHandler;
		private TaskCompletionSource<WebLoginStatus> _waitWebLoginTCS;
		private Form m_catalogEditor;
		private NamedPipeServer m_NamedPipeServer;
		private bool m_enterpriseIsSynchronizing;
		private DirectoryInfo m_ViewerTempDir;
		private readonly List<ToolBase> _contextDisabledToolButtons = new List<ToolBase>();
		private bool _canUpdateIcon = true;

		/// <summary>The dock manager of the main window's panes.</summary>
		internal UltraDockManager DockManager => dockManager;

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
			listProjects = new ListView { Name = "listProjects", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
			tlbrEnterpriseProjectGroups = new EnterpriseProjectGroupsControl { Visible = false, Dock = DockStyle.Top };
			m_TimerCheckFreeSpace = new Timer(components);
			ribbonCustomization = new RibbonCustomization();
			SuspendLayout();

			statusBar.Items.AddRange(new ToolStripItem[] { statusProject, statusLicense });
			listProjects.Columns.Add("Name", TORLATIX.Core.Translation.Txt(CLASS_NAME, "Projects_Name", "Name"), 120);
			listProjects.Columns.Add("Database", TORLATIX.Core.Translation.Txt(CLASS_NAME, "Projects_Database", "Database"), 220);
			listProjects.Columns.Add("LastOpened", TORLATIX.Core.Translation.Txt(CLASS_NAME, "Projects_LastOpened", "Last opened"), 110);
			listProjects.DoubleClick += ListProjects_DoubleClick;
			panelProjects.Controls.Add(listProjects);
			panelProjects.Controls.Add(tlbrEnterpriseProjectGroups);
			Super.CreateMainVideoContainer(panelVideo);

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
