using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.DIALOGS.Login;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// The main window's projects: the PROJECTS pane's list of the registered projects (PROJDIR rows of
	/// the system database), opening one with its section and node forms, closing and refreshing it,
	/// the program's user and its pane layouts.
	/// </summary>
	public partial class MainForm
	{
		private SectionForm _sectionForm;
		private NodeForm _nodeForm;
		private Task _backgroundMetaSync;

		/// <summary>The project whose forms the window shows; null while none is open.</summary>
		internal WCProject OpenProject { get; private set; }

		private void MainForm_Load(object sender, EventArgs e)
		{
			ShowProjects();
			UpdateProfileList();
			if (Super.IsRestored)
				SettingsRestored();
		}

		/// <summary>After a login: the project list may be restored (in the part that holds the restore).</summary>
		partial void AfterLogin();

		/// <summary>After the settings were restored: the unreachable projects leave the list (in the part that holds it).</summary>
		partial void SettingsRestored();

		/// <summary>After a project was opened or closed: the ribbon's tools follow (in the part that holds their states).</summary>
		partial void ProjectChanged();

		/// <summary>The registered projects that are not deleted, the newest first.</summary>
		private List<PROJDIR> GetActiveProjectsList()
		{
			return TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR
				.Where(d => d.PDIR_Deleted == null).ToList()
				.OrderByDescending(d => d.PDIR_Added).ToList();
		}

		/// <summary>Shows the PROJECTS pane with the registered projects.</summary>
		private void ShowProjects()
		{
			RefreshProjectsList();
			dockManager["PROJECTS"]?.Show();
		}

		/// <summary>Lists the registered projects in the PROJECTS pane again, the open one selected.</summary>
		public void RefreshProjectsList()
		{
			listProjects.BeginUpdate();
			listProjects.Items.Clear();
			foreach (PROJDIR dir in GetActiveProjectsList())
			{
				var item = new ListViewItem(new[]
				{
					dir.PDIR_Name ?? string.Empty,
					Path.Combine(dir.PDIR_DbServerOrPath ?? string.Empty, dir.PDIR_Database ?? string.Empty),
					dir.PDIR_LastOpened?.ToString("g") ?? string.Empty,
				}) { Tag = dir.PDIR_PK, Name = dir.PDIR_PK.ToString() };
				item.Selected = _openProjectDir == dir.PDIR_PK;
				listProjects.Items.Add(item);
			}
			listProjects.EndUpdate();
		}

		private Guid? _openProjectDir;

		private void ListProjects_DoubleClick(object sender, EventArgs e)
		{
			if (listProjects.SelectedItems.Count == 1)
				ValvaRia_OpenProject((Guid)listProjects.SelectedItems[0].Tag);
		}

		/// <summary>
		/// Opens the registered project projectDirId: the open project closes, the project's database
		/// opens (brought up to date unless the program only views data), its section and node forms
		/// fill the SECTIONS and NODES panes, and the list notes when it was opened last.
		/// </summary>
		public void ValvaRia_OpenProject(Guid projectDirId, bool zoomInSection = false)
		{
			PROJDIR dir = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.FirstOrDefault(d => d.PDIR_PK == projectDirId && d.PDIR_Deleted == null);
			if (dir == null)
			{
				VXMessageBox.Show(this, TORLATIX.Core.Translation.Msg(CLASS_NAME, "OpenProject_NotRegistered", "The project is not in the project list."), Text);
				return;
			}

			if (OpenProject != null)
				RunFunction_ProjectClose(false);

			string databaseFile = new DataConnector(ProjectDir.Cast(dir).GetConnection()).FileName;
			WCProject project;
			try
			{
				project = WCProject.Open(databaseFile);
			}
			catch (Exception ex) when (ex is IOException || ex is NotSupportedException || ex is System.Data.Common.DbException || ex is System.Data.Entity.Core.EntityException)
			{
				_logger.Exception(ex, "Project " + dir.PDIR_Name + " not opened.");
				VXMessageBox.Show(this, TORLATIX.Core.Translation.Msg(CLASS_NAME, "OpenProject_Failed", "The project '{0}' cannot be opened: {1}", dir.PDIR_Name, ex.Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			OpenProject = project;
			_openProjectDir = dir.PDIR_PK;
			// The catalogs the project's inspections name are read from the templates' catalogs when first asked for.
			TORLATIX.ValvaRia.Standards.CatalogHelper.Loader = key => OBS_CONTROLS.ObservationCatalogs.EnsureLoaded(key);
			if (!EnsureNodeShapesUpdated(project, project.ThisProject?.PRJ_Version))
			{
				RunFunction_ProjectClose();
				return;
			}
			UpdateInterlisKeyForScoring(project);
			if (!Super.ViewerMode && !IsDatabaseReadOnlyMode(project.UserDatabase))
			{
				project.UserDatabase.ExecuteAction(UpdateNodeInspections);
				project.UserDatabase.Commit();
				dir.PDIR_LastOpened = DateTime.Now;
				TORLATIXCommon.Application.Environment.SystemDatabase.Commit();
			}

			ShowProjectForms(project, zoomInSection);
			RegisterProjectOpening(dir);
			statusProject.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Status_Project", "Project: {0}", project.ThisProject?.PRJ_Key ?? dir.PDIR_Name);
			RefreshProjectsList();
			UpdateIcon();
			ProjectChanged();
		}

		/// <summary>Fills the SECTIONS and NODES panes with the project's forms; the section form is the active one.</summary>
		private void ShowProjectForms(WCProject project, bool zoomInSection)
		{
			project.ProjectModel = new ProjectModel();
			_sectionForm = new SectionForm(project);
			_nodeForm = new NodeForm(project);
			project.SectionForm = _sectionForm;
			project.NodeForm = _nodeForm;
			foreach (var (form, panel) in new (FormBase, Panel)[] { (_sectionForm, panelSections), (_nodeForm, panelNodes) })
			{
				panel.Controls.Add(form);
				form.LoadRows();
			}
			_sectionForm.MakeActive();
			project.ActiveSecLatNod = "SEC";
			dockManager["SECTIONS"]?.Activate();
			if (zoomInSection)
				_sectionForm.Focus();
		}

		/// <summary>Takes the project's forms out of their panes.</summary>
		private void CloseProjectForms()
		{
			foreach (FormBase form in new FormBase[] { _sectionForm, _nodeForm }.Where(f => f != null))
			{
				form.Parent?.Controls.Remove(form);
				form.Dispose();
			}
			_sectionForm = null;
			_nodeForm = null;
		}

		/// <summary>
		/// Takes a project off the list (deleted projects stay in the system database, marked).
		/// </summary>
		private void DeleteProjectFromWCSYS(PROJDIR projectDir)
		{
			projectDir.PDIR_Deleted = DateTime.Now;
			TORLATIXCommon.Application.Environment.SystemDatabase.Commit();
			RefreshProjectsList();
		}

		/// <summary>
		/// Opens the project an import made: the project it was merged into, else the newest of the list.
		/// </summary>
		private void OpenImportedProject(bool mergeProjects, Guid? targetProjectToMergeGuid)
		{
			Guid? projectDirId = mergeProjects && targetProjectToMergeGuid.HasValue ? targetProjectToMergeGuid : GetActiveProjectsList().FirstOrDefault()?.PDIR_PK;
			if (projectDirId.HasValue)
				ValvaRia_OpenProject(projectDirId.Value);
		}

		/// <summary>The grids of the open project read its objects again (from another thread too).</summary>
		private void ReloadGridData()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action(ReloadGridData));
				return;
			}
			RunFunction_ProjectRefresh();
		}

		/// <summary>
		/// Logs the program's user in: the local user of this workstation, under the name the dialog gives.
		/// After a login the project list may be restored.
		/// </summary>
		private void Login()
		{
			using (var dialog = new LoginDialog())
			{
				dialog.ShowData(new LoginDialogModel { UserName = string.IsNullOrEmpty(LoggedUserName) ? TORLATIXCommon.Application.CurrentUser.UserName : LoggedUserName });
				if (dialog.ShowDialog(this) != DialogResult.OK || string.IsNullOrWhiteSpace(dialog.UserName))
					return;
				LoggedUserName = dialog.UserName.Trim();
			}
			TORLATIXCommon.Application.CurrentUser = new ProgramUser(LoggedUserName);
			statusLicense.ToolTipText = LoggedUserName;
			AfterLogin();
		}

		private void Logout()
		{
			LoggedUserName = string.Empty;
		}

		private void OpenAboutDialog()
		{
			var license = ValvaRiaCommon.Application.Environment.CurrentLicense;
			VXMessageBox.Show(this,
				TORLATIX.Core.Translation.Txt(CLASS_NAME, "About_Text", "{0}\nVersion {1}\nLicence: {2}{3}",
					TORLATIXCommon.Application.Title, TORLATIXCommon.Application.Version, license?.KeyMode.ToString() ?? "-",
					Super.ViewerMode ? "\n" + TORLATIX.Core.Translation.Txt(CLASS_NAME, "About_Viewer", "Viewer mode: data can be viewed, not changed") : string.Empty),
				TORLATIX.Core.Translation.Txt(CLASS_NAME, "About_Caption", "About {0}", TORLATIXCommon.Application.Title));
		}

		/// <summary>Lists the saved layout profiles in the profile choice, the current one chosen.</summary>
		private void UpdateProfileList()
		{
			var combo = (ComboBoxTool)tlbrManager.Tools["WINDOWS_DOCK_USEPROFILE"];
			combo.ValueList.ValueListItems.Clear();
			foreach (LayoutProfile profile in LayoutProfile.All)
				combo.ValueList.ValueListItems.Add(new Infragistics.Win.ValueListItem(profile.Name, profile.Name));
			combo.Value = Super.CurrentProfile;
		}

		/// <summary>Stores the window's settings: its pane layout in the current profile when save.</summary>
		private void FormSettingsApplySave(bool save)
		{
			if (save && !Super.ViewerMode)
				LayoutProfile.Current.Save(dockManager);
		}

		private void SaveConfiguration()
		{
			TORLATIXCommon.Application.Configuration.Save();
		}

		/// <summary>Waits for the meta data synchronisation that runs in the background, when one runs.</summary>
		private void WaitForBackgroundMetaSync()
		{
			_backgroundMetaSync?.Wait();
		}

		/// <summary>Runs action when the licence holds module, else tells the user it does not.</summary>
		private void whenLicenseAllows(Modules module, Action action)
		{
			if (ValvaRiaCommon.Application.Environment.CurrentLicense?.CheckModule(module).Value == LicResult.OK)
			{
				action();
				return;
			}
			VXMessageBox.Show(this, TORLATIX.Core.Translation.Msg(CLASS_NAME, "LicenseMissing", "Your licence does not include this function ({0}).", module), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>Enables a ribbon tool by its licence slots (any one licensed) and, when it needs one, an open project.</summary>
		private void EnableRibbonBarByFeatureList_Tool(ToolBase tool) =>
			EnableRibbonBarByFeatureList_Tool(tool, WCProject.CurrentProject != null, ValvaRiaCommon.Application.Environment.CurrentLicense);

		private void EnableRibbonBarByFeatureList_Tool(ToolBase tool, bool projectOpen, TORLATIXLicense license)
		{
			if (!(tool.Tag is VxButtonTag tag))
				return;
			bool licensed = tag.Slots.Length == 0 || (license != null && tag.Slots.Any(slot => license.CheckFeature(slot).Value == LicResult.OK));
			tool.SharedProps.Enabled = licensed && (projectOpen || !tag.EnableOnlyWithProject) && !_contextDisabledToolButtons.Contains(tool);
		}

		/// <summary>In viewer mode the tools that change the open project are off.</summary>
		private void DisableFeatures()
		{
			if (!Super.ViewerMode)
				return;
			foreach (string key in new[] { "PROJECT_NEW", "PROJECT_METADATA_EDIT", "PROJECT_TEMPLATE_CONTROL", "AUTOLATERALS", "AUTO_CREATE_CONNECTIONS_EXECUTE", "SEARCH_AND_REPLACE", "CUSTOM_CREATE_SECNODE", "CUSTOM_CREATE_OBS" })
			{
				ToolBase tool = tlbrManager.GetTool(key);
				if (tool == null)
					continue;
				tool.SharedProps.Enabled = false;
				_contextDisabledToolButtons.Add(tool);
			}
		}

		/// <summary>Automatic laterals need a naming pattern for laterals; without one their tool is hidden.</summary>
		private void CheckSelectedPatternAndHideAutoLaterals()
		{
			ToolBase tool = tlbrManager.GetTool("AUTOLATERALS");
			if (tool != null)
				tool.SharedProps.Visible = WCProject.CurrentProject != null && !string.IsNullOrEmpty(TORLATIXCommon.Application.Configuration.GetFirstSettingString("AutoLateralPattern", null));
		}

		/// <summary>Inclination data come from the inclination module, which is not part of this program.</summary>
		private bool IsInclinationAvailable => false;

		/// <summary>Shows or hides the enterprise work order groups.</summary>
		private void EnterpriseWorkOrderControlVisibility(bool visible)
		{
			tlbrEnterpriseProjectGroups.Visible = visible;
		}

		/// <summary>
		/// Job-based pass over the node inspections: one without a template or catalog takes those its
		/// job sets for nodes. Changes stay on the tracked entities for the caller to save.
		/// </summary>
		private void UpdateNodeInspectionsFromJob(WCUSEREntities ent)
		{
			Dictionary<Guid, JOB> jobs = ent.JOB.Where(j => j.JOB_Deleted == null).ToList().ToDictionary(j => j.JOB_PK);
			foreach (NODINSP inspection in ent.NODINSP.Where(t => t.INS_Deleted == null && t.INS_Job_FK != null && (t.INS_Template_REF == null || t.INS_Catalog_REF == null)).ToList())
			{
				if (!jobs.TryGetValue(inspection.INS_Job_FK.Value, out JOB job))
					continue;
				inspection.INS_Template_REF = inspection.INS_Template_REF ?? job.JOB_DefNodeTpl_REF;
				inspection.INS_Catalog_REF = inspection.INS_Catalog_REF ?? job.JOB_DefNodeCat_REF;
			}
		}

		/// <summary>Calculates the invert levels of the section selected in the section form from its nodes.</summary>
		private void CalculateInvertLevels()
		{
			if (FormBase.ActiveForm is SectionForm form && form.SelectedSection != null)
			{
				form.SelectedSection.ExecuteCalculateInvertLevels();
				form.LoadRows();
			}
		}

		/// <summary>Copies the program's configuration folder into a zip file the user chooses.</summary>
		private void HandleBackupCreating()
		{
			using (var dialog = new SaveFileDialog { Filter = "Zip (*.zip)|*.zip", FileName = "ValvaRiaVX_Settings_" + DateTime.Now.ToString("yyyyMMdd") + ".zip" })
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				if (File.Exists(dialog.FileName))
					File.Delete(dialog.FileName);
				ZipFile.CreateFromDirectory(TORLATIXCommon.Application.Environment.ConfigPath, dialog.FileName);
			}
		}

		/// <summary>
		/// Puts the configuration files of a settings backup back; then the projects whose databases
		/// cannot be reached leave the list (AfterSettingsRestored).
		/// </summary>
		private void HandleBackupRestore()
		{
			using (var dialog = new OpenFileDialog { Filter = "Zip (*.zip)|*.zip" })
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				RunFunction_ProjectClose();
				// Setting the data root lets the open system database go; it opens again from the restored file.
				TORLATIXCommon.Application.Environment.DataRoot = TORLATIXCommon.Application.Environment.DataRoot;
				using (ZipArchive archive = ZipFile.OpenRead(dialog.FileName))
				{
					foreach (ZipArchiveEntry entry in archive.Entries.Where(e => !string.IsNullOrEmpty(e.Name)))
					{
						string target = Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, entry.FullName);
						Directory.CreateDirectory(Path.GetDirectoryName(target));
						entry.ExtractToFile(target, true);
					}
				}
			}
			Super.IsRestored = true;
			SettingsRestored();
		}
	}
}
