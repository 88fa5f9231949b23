/*
 * Runs the commands the ribbon starts. Opening a project file resolves its database file, reuses
 * or creates its project-list registration, and opens the project by that key. Closing,
 * refreshing, backing up and restoring work on the form's shared OpenProject, _openProjectDir,
 * _sectionForm and _nodeForm, so their order matters: restore saves the key before closing and
 * reopens afterwards. Most other commands show a modal dialog owned by the main form and dispose
 * it, or show the "not in this build" message. The settings dialog saves its pages only on OK, and
 * clearing coordinates reloads the affected entities before the forms read their rows again.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.DIALOGS.Settings;
using TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate;
using TORLATIX.Core.UI.Interfaces;
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.App.ValvaRia.VX.UI.Sonar;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.LOGIC.Rausch;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.Template.EditorVX;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.UI.UsersTools;
using TORLATIX.ValvaRia.UI.Wizard;
using TORLATIX.ValvaRia.Unfolding.UI;
using ValvaRia.Backup;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// The functions the ribbon's commands start: the project functions; the modules of the larger
	/// program, whose stand-ins say they are not part of this program; and the parts of this code base
	/// whose main window files this build does not hold yet, which say so.
	/// </summary>
	public partial class MainForm
	{
		#region Project

		/// <summary>
		/// Opens a project database file (a .db3 file, or a project's project.vx), asking for it when
		/// path is empty: it is added to the project list when it is not on it, then opened.
		/// </summary>
		private void RunFunction_OpenDatabaseFile(string path)
		{
			// A null or empty path means the user picks the file; cancelling the dialog leaves
			// everything unchanged.
			if (string.IsNullOrEmpty(path))
			{
				using (var dialog = new OpenFileDialog
				{
					Filter = TORLATIX.Core.Translation.Txt(CLASS_NAME, "OpenDatabaseFile_Filter", "Projects (*.db3;*.vx)|*.db3;*.vx"),
					InitialDirectory = TORLATIXCommon.Application.Environment.ProjectRoot,
				})
				{
					if (dialog.ShowDialog(this) != DialogResult.OK)
						return;
					path = dialog.FileName;
				}
			}

			// A .vx file without a UserDatabase File attribute yields null here and gets the same
			// message as a missing file.
			string databaseFile = ProjectDatabaseFile(path);
			if (databaseFile == null || !File.Exists(databaseFile))
			{
				VXMessageBox.Show(this, TORLATIX.Core.Translation.Msg(CLASS_NAME, "OpenDatabaseFile_Missing", "'{0}' is no project database.", path), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// The registration key from RegisterProject is what ValvaRia_OpenProject opens,
			// whether the project was already listed or has just been registered.
			ValvaRia_OpenProject(RegisterProject(databaseFile));
		}

		/// <summary>The user database of a project file: the file itself, or the one its project.vx names.</summary>
		private static string ProjectDatabaseFile(string path)
		{
			// The extension is compared ignoring case, so "Project.VX" also counts as a project
			// file. Any other file is used as given, with a relative path made absolute against
			// the current directory.
			if (!string.Equals(Path.GetExtension(path), ".vx", StringComparison.OrdinalIgnoreCase))
				return Path.GetFullPath(path);
			// The file name comes from the File attribute of the root's UserDatabase element; the
			// null-conditional chain and the string cast give null when the root, the element or
			// the attribute is absent.
			string file = (string)System.Xml.Linq.XDocument.Load(path).Root?.Element("UserDatabase")?.Attribute("File");
			// For example, "C:\P\project.vx" with File="user.db3" gives "user.db3" inside the
			// WCProject.DatabaseFolderName folder under "C:\P".
			return file == null ? null : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), WCProject.DatabaseFolderName, file);
		}

		/// <summary>
		/// The project-list key of the SQLite project database: that of its registration, else of a new
		/// one with the meta database beside it.
		/// </summary>
		internal static Guid RegisterProject(string databaseFile)
		{
			SystemDatabase systemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
			string folder = Path.GetDirectoryName(databaseFile);
			string name = Path.GetFileName(databaseFile);
			// All rows are loaded with ToList first, so the match runs in memory with
			// case-insensitive comparison. A row matches only when it is not deleted and both its
			// folder and its file name agree.
			PROJDIR dir = systemDatabase.Entity.PROJDIR.ToList().FirstOrDefault(d => d.PDIR_Deleted == null
				&& string.Equals(d.PDIR_DbServerOrPath, folder, StringComparison.OrdinalIgnoreCase) && string.Equals(d.PDIR_Database, name, StringComparison.OrdinalIgnoreCase));
			// An existing registration is reused, so opening the same file twice does not add a
			// second project-list entry.
			if (dir != null)
				return dir.PDIR_PK;

			// Registering with makeCurrent: true marks the new entry current, which the lookup
			// below relies on.
			systemDatabase.RegisterUserDb(DataConnector.ForSqliteFile(databaseFile).Information, "Local", replaceExisting: false, makeCurrent: true);
			// The meta database is looked for beside the user database: "user.db3" gives "user"
			// plus UserDatabase.MetaSuffix plus ".db3" in the same folder.
			string metaFile = Path.Combine(folder, Path.GetFileNameWithoutExtension(databaseFile) + UserDatabase.MetaSuffix + Path.GetExtension(databaseFile));
			if (File.Exists(metaFile))
				systemDatabase.RegisterMetaDb(DataConnector.ForSqliteFile(metaFile).Information, "Local", replaceExisting: true, makeCurrent: true);
			// First throws when no undeleted row is marked current.
			return systemDatabase.Entity.PROJDIR.First(d => d.PDIR_Current == true && d.PDIR_Deleted == null).PDIR_PK;
		}

		/// <summary>
		/// Closes the open project: its forms leave their panes and its database closes. With
		/// refreshView the project list and the status show that no project is open.
		/// </summary>
		private void RunFunction_ProjectClose(bool refreshView = true)
		{
			// The project's forms are closed before its database is disposed.
			CloseProjectForms();
			if (OpenProject != null)
			{
				// OpenProject is cleared after disposing, so later checks in backup, restore and
				// coordinate clearing see that no project is open.
				OpenProject.UserDatabase.Dispose();
				OpenProject = null;
			}
			if (WCProject.CurrentProject != null)
				WCProject.CloseCurrent();
			// Restore reads this key before calling here, because it is cleared even when
			// refreshView is false.
			_openProjectDir = null;
			// Restore passes false because it reopens the project right away, so the list, status,
			// icon and change notification would only be updated twice.
			if (!refreshView)
				return;
			statusProject.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Status_NoProject", "No project open");
			RefreshProjectsList();
			UpdateIcon();
			ProjectChanged();
		}

		/// <summary>The forms of the open project read its objects again.</summary>
		public void RunFunction_ProjectRefresh()
		{
			// A form that does not exist is skipped, so this does nothing when neither form is
			// open.
			_sectionForm?.LoadRows();
			_nodeForm?.LoadRows();
		}

		/// <summary>Copies the open project's database files into its Backup folder.</summary>
		private void RunFunction_BackupProjectNow()
		{
			// Without an open project, nothing happens and no message is shown.
			if (OpenProject == null)
				return;
			// A null folder means nothing was backed up; otherwise, the folder is named in the
			// message.
			string folder = BackupDatabase.MakeBackup(OpenProject.ProjectPath, "Manual");
			VXMessageBox.Show(this, folder == null
				? TORLATIX.Core.Translation.Msg(CLASS_NAME, "Backup_Nothing", "The project has no database files to back up.")
				: TORLATIX.Core.Translation.Msg(CLASS_NAME, "Backup_Done", "The project was backed up to '{0}'.", folder), Text);
		}

		/// <summary>
		/// Puts the database files of a backup of the open project (a folder in its Backup folder) back
		/// into its DB folder; the project closes meanwhile and opens again.
		/// </summary>
		private void RunFunction_BackupProjectRestore()
		{
			if (OpenProject == null || _openProjectDir == null)
				return;
			// The database folder is read from the connector's file name while OpenProject still
			// exists, since closing clears it.
			string databaseFolder = Path.GetDirectoryName(OpenProject.UserDatabase.Connector.FileName);
			using (var dialog = new FolderBrowserDialog { SelectedPath = Path.Combine(OpenProject.ProjectPath, BackupDatabase.BackupFolderName) })
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				// The key is copied first because RunFunction_ProjectClose clears _openProjectDir.
				Guid projectDir = _openProjectDir.Value;
				RunFunction_ProjectClose(false);
				// Only files with WCProject.DatabaseExtension directly in the chosen folder are
				// copied, overwriting those of the same name. An empty folder copies nothing, but
				// the project still reopens.
				foreach (string file in Directory.GetFiles(dialog.SelectedPath, "*" + WCProject.DatabaseExtension))
					File.Copy(file, Path.Combine(databaseFolder, Path.GetFileName(file)), true);
				ValvaRia_OpenProject(projectDir);
			}
		}

		#endregion

		#region Modules of the larger program (stand-ins)

		/// <summary>
		/// Each of these commands shows its form modally with the main form as owner, and the using
		/// block disposes the form when it closes.
		/// </summary>
		private void RunFunction_Inclination() { using (var form = new InclinationForm()) form.ShowDialog(this); }

		private void RunFunction_Sonar(bool isRecorder) { using (var form = new SonarForm(isRecorder)) form.ShowDialog(this); }

		private void RunFunction_Unfolding() { using (var form = new UnfoldingForm()) form.ShowDialog(this); }

		private void RunFunction_RauschViewer() { using (var form = new RauschViewerForm()) form.ShowDialog(this); }

		private void RunFunction_RauschScanner() { using (var form = new RauschScannerForm()) form.ShowDialog(this); }

		private void RunFunction_PhotoResize() { using (var form = new PhotoResizeForm()) form.ShowDialog(this); }

		/// <summary>
		/// ScanEx starts through its interaction class instead of a dialog owned by this form.
		/// </summary>
		private void RunFunction_ScanEx() => ScanExInteraction.StartInterface();

		private void RunFunction_WorkOrderManage() { using (var form = new WorkOrderManagementForm()) form.ShowDialog(this); }

		private void RunFunction_WorkOrderGAEBImport() { using (var form = new GaebImportForm()) form.ShowDialog(this); }

		private void RunFunction_WorkOrderJobOverview() { using (var form = new WorkOrderJobOverviewForm()) form.ShowDialog(this); }

		private void RunFunction_WorkOrderGroupExport() { using (var form = new WorkOrderGroupExportForm()) form.ShowDialog(this); }

		private void RunFunction_WorkOrderTransfer() { using (var form = new WorkOrderTransferForm()) form.ShowDialog(this); }

		private void RunFunction_WorkOrderQueries() { using (var form = new WorkOrderQueriesForm()) form.ShowDialog(this); }

		private void RunFunction_WorkOrderPlannedMethods() { using (var form = new WorkOrderPlannedMethodsForm()) form.ShowDialog(this); }

		private void RunFunction_WorkOrderRehabPlanningDone() { using (var form = new WorkOrderRehabPlanningDoneForm()) form.ShowDialog(this); }

		private void RunFunction_WorkOrderUpdateToCatalog() { using (var form = new WorkOrderUpdateToCatalogForm()) form.ShowDialog(this); }

		private void RunFunction_WorkOrderWizard() { using (var form = new WorkOrderWizardForm()) form.ShowDialog(this); }

		private void RunFunction_ContractorSettings() { using (var form = new ContractorSettingsForm()) form.ShowDialog(this); }

		private void RunFunction_ReportDesigner() { using (var form = new ReportDesignerForm()) form.ShowDialog(this); }

		/// <summary>
		/// DOC_CENTER-style callers that pass nothing get withAnalytics false.
		/// </summary>
		private void RunFunction_DocCenter(bool withAnalytics = false) { using (var form = new DocCenterForm(withAnalytics)) form.ShowDialog(this); }

		private void RunFunction_Scoring() { using (var form = new StatisticsRatingForm()) form.ShowDialog(this); }

		private void RunFunction_RemoveScoring() => StatisticsRating.RemoveScoring();

		private void RunFunction_TemplateEditor() { using (var form = new TemplateEditorForm()) form.ShowDialog(this); }

		private void RunFunction_MiraculixEditor() { using (var form = new MiraculixEditorForm()) form.ShowDialog(this); }

		private void RunFunction_RehabCatalogEditor() { using (var form = new RehabCatalogEditorForm()) form.ShowDialog(this); }

		private void RunFunction_Export() { using (var form = new ExportWizard()) form.ShowDialog(this); }

		private void RunFunction_MediaDistribution() { using (var form = new MediaDistributionForm()) form.ShowDialog(this); }

		private void RunFunction_TransferData() { using (var form = new TransferUI(true)) form.ShowDialog(this); }

		private void RunFunction_MacroManager() { using (var form = new MacroManagerForm()) form.ShowDialog(this); }

		/// <summary>
		/// The selected section's Id is passed, or null when there is no section form or no
		/// selected section.
		/// </summary>
		private void RunFunction_WC3D() => LOGIC.Integration.Measurement3DWizard.Show(this, OpenProject, _sectionForm?.SelectedSection?.Id);

		#endregion

		#region Parts whose main window files are not in this build yet

		/// <summary>
		/// Both Spirallo commands start the same interface.
		/// </summary>
		private void RunFunction_Spirallo() => LOGIC.Spirallo.SpiralloInteraction.StartInterface();

		private void RunFunction_ExtSpirallo() => LOGIC.Spirallo.SpiralloInteraction.StartInterface();

		private void RunFunction_LaserScan() => LaserScanInteraction.StartInterface();

		/// <summary>
		/// As an async void method, it returns to its caller at the first await that does not
		/// complete, and the rest continues afterwards.
		/// </summary>
		private async void RunFunction_CleverScan() => await LOGIC.Cleverscan.CleverScanStart.StartScanner(this);

		private void RunFunction_GlobalMetaEditor() => OpenGlobalMetaEditor();

		private void RunFunction_CatalogEditor() => CONTENT_EDITORS.CatalogEditorForm.ShowForProject(this, OpenProject);

		private void RunFunction_MergeProjects() => NotInThisBuild("Merger");

		private void RunFunction_Validation() => ValidateOpenProject();

		private void RunFunction_Draw(bool checkCurrectProjectForStartArticle) => LOGIC.Integration.ValvaRiaDraw.StartValvaRiaDraw(this, checkCurrectProjectForStartArticle);

		private void RunFunction_RoundValues() => NotInThisBuild("Round measurement values");

		private void RunFunction_CleanInspections() => NotInThisBuild("Clean inspections");

		private void RunFunction_MoveInspection() => NotInThisBuild("Move inspection");

		private void RunFunction_PipelineSplit() => NotInThisBuild("Pipeline split");

		private void RunFunction_CombineAbandoned() => NotInThisBuild("Combine abandoned");

		/// <summary>
		/// The function name fills {0} untranslated; for example, "Merger" gives "Merger is not in
		/// this build of the program yet.".
		/// </summary>
		private void NotInThisBuild(string function) =>
			VXMessageBox.Show(this, TORLATIX.Core.Translation.Txt(CLASS_NAME, "NotInThisBuild", "{0} is not in this build of the program yet.", function), Text);

		#endregion

		#region Other ribbon commands

		/// <summary>The program's settings pages in one dialog; OK saves each page.</summary>
		private void OpenMainSettingsDialog()
		{
			// Each page is loaded before it is shown, so its controls start from the stored
			// settings.
			var pages = new ISettingsControl[] { new GeneralSettingsControl(), new FeatureTogglesSettingsControl() };
			using (var dialog = new Form { Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "Settings_Title", "Settings"), StartPosition = FormStartPosition.CenterParent, ClientSize = new System.Drawing.Size(520, 400) })
			{
				var tabs = new TabControl { Dock = DockStyle.Fill };
				foreach (ISettingsControl page in pages)
				{
					page.LoadSettings();
					// Every page is also a Control, and it is hosted in its own tab named by its
					// Caption.
					var control = (Control)page;
					control.Dock = DockStyle.Fill;
					var tab = new TabPage(page.Caption);
					tab.Controls.Add(control);
					tabs.TabPages.Add(tab);
				}
				var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Name = "ButtonOK" };
				// The tabs are added before the OK button, so the bottom-docked button takes its
				// strip first and the tabs fill the rest.
				dialog.Controls.Add(tabs);
				dialog.Controls.Add(ok);
				// Enter presses OK. Closing the window any other way gives a result other than OK,
				// and no page is saved.
				dialog.AcceptButton = ok;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					foreach (ISettingsControl page in pages)
						page.SaveSettings();
			}
		}

		private void OpenUsersDialog() => NotInThisBuild("User management");

		private void ShowManholeSymbolsDialog() => NotInThisBuild("Manhole symbols");

		/// <summary>
		/// WCProject.CurrentProject is passed as it is, which may be null when no project is open.
		/// </summary>
		private void ShowReportGeneratorDialog() => UI.ReportGenerator.ReportGeneratorDialog.ShowFor(this, WCProject.CurrentProject);

		private void WorkLogReportPrinting() => NotInThisBuild("Work log");

		private void ShowProjectDocumentBrowserDialog() => NotInThisBuild("Document browser");

		/// <summary>
		/// Clears (or, for node coordinates, resets to the imported ones) the coordinates the type names
		/// in the open project; the loaded objects read the changed rows again and the forms follow.
		/// </summary>
		private void HandleClearCoordinate(ClearCoordinateType clearCoordinateType)
		{
			// Without an open project, nothing is cleared and the forms are not touched.
			if (OpenProject == null)
				return;
			ClearCoordinateService service = ClearCoordinateService.Create(OpenProject.UserDatabase);
			// The ResetToOriginal flag chooses a reset instead of a clear. For example,
			// ADMIN_RESET_NODE_COORDINATE (Node | ResetToOriginal) goes to ResetCoordinates, while
			// ADMIN_CLEAR_ALL_COORDINATE goes to Execute with all four object kinds.
			if (clearCoordinateType.HasFlag(ClearCoordinateType.ResetToOriginal))
				service.ResetCoordinates(clearCoordinateType);
			else
				service.Execute(clearCoordinateType);
			// StoreWins overwrites the loaded unchanged and modified entities with the stored
			// values, including any unsaved edits on them. Entries without an entity are filtered
			// out because only entities are refreshed.
			OpenProject.UserDatabase.ExecuteAction(context => context.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins,
				context.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Modified)
					.Where(entry => entry.Entity != null).Select(entry => entry.Entity).ToList()));
			// The section and node forms then read their rows again from the refreshed data.
			RunFunction_ProjectRefresh();
		}

		private void SnapPipesToNodes() => NotInThisBuild("Snap pipes to nodes");

		private void ExportRehabCatalogToCsv() => NotInThisBuild("Rehabilitation catalog export");

		private void Function_Temperature(Guid inspectionId, WCUSEREntities context) => NotInThisBuild("Temperature");

		#endregion
	}
}
