/*
 * Runs the main window's project-list recovery, its settings-restore cleanup, its ordered
 * shutdown, its ribbon button refresh and its web and enterprise login flow. On an empty system
 * database, project directory rows are rebuilt from base64 JSON metadata read from the project
 * repository, after the user agrees. Closing the form can be cancelled at three points, and
 * otherwise stops servers, interfaces and managers, saves settings and deletes temporary files.
 * Button states are recomputed from the current project, the license and the project data, and the
 * enterprise buttons follow later from a background connection check. Web login results reach
 * callers through the shared _waitWebLoginTCS task, which the LoggedIn and LoginTimeOut handlers
 * complete.
 */
#region Imports...

using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.Helpers;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Template.ConvertDatabase;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.WebIntegration;
using TORLATIX.ValvaRia.WebIntegration.Enterprise;
using Infragistics.Win.UltraWinToolbars;
using System.Linq;
using System.Threading.Tasks;
using TORLATIX.App.ValvaRia.VX.Properties;
using TORLATIX.App.ValvaRia.VX.LOGIC.ClearCoordinate;
using TORLATIX.App.ValvaRia.VX.LOGIC.RuleMachine;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.Core.UI.Ribbon;
using System.Collections.Generic;
using TORLATIX.App.ValvaRia.VX.LOGIC.NamedPipe;
using TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon;
using System.Text.Json;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.App.ValvaRia.VX.LOGIC.Spirallo;
using TORLATIX.Core.UI.Extensions;
using TORLATIX.ValvaRia.WebIntegration.UI;
using TORLATIX.ValvaRia.ValvaRiaLauncher.DesktopUpdate.Updates;
using CalveFen.Api.FeatureInterfaces.Project.Model;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;

#endregion


namespace TORLATIX.App.ValvaRia.VX
{
	public partial class MainForm : Form, IMainForm
	{
		/// <summary>
		/// If possible, offer to restore project list.
		/// </summary>
		private void RestoreProjectListIfPossible()
		{
			// Returns early in viewer mode, with no logged-in user or with no system database,
			// because the count and the restore below both read the system database.
			if (Super.ViewerMode || string.IsNullOrEmpty(LoggedUserName) || TORLATIXCommon.Application.Environment.SystemDatabase == null)
			{
				return;
			}

			// Only rows whose PDIR_Deleted is null count, so soft-deleted rows are not live
			// projects. For example, three rows that all have PDIR_Deleted set give 0, and the
			// offer goes on.
			int dirCount = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.Count(t => t.PDIR_Deleted == null);
			// Any live directory means the list is present, so nothing is offered.
			if (dirCount > 0)
			{
				return;
			}

			// The full name of the system database connection is the repository passed to the
			// query, so only projects stored for this repository come back.
			var repository = ((TORLATIX.ValvaRia.Database.Database)TORLATIXCommon.Application.Environment.SystemDatabase).Connector.Connector.InformationEx.FullName;

			try
			{
				// The async read runs inside Task.Run and is waited on synchronously, so the await
				// inside never resumes on the UI synchronization context, while the UI thread
				// blocks until the read ends.
				var projectItems = Task.Run(async () =>
					await TORLATIXCommon.ProjectApi.Project.ReadByQueryAsync(new ProjectProtocolReadBuilder().SetRepository(repository, true).Build())
				).GetAwaiter().GetResult();

				// An empty result leaves nothing to restore, so no question is asked.
				if (projectItems.Count > 0)
				{
					var caption = TORLATIX.Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ShowProject_ProjectsNotInDatabaseTitle", "Restore Projects?");
					// Rows are restored only on a Yes answer; any other answer leaves the database
					// as it is.
					if (dirCount == 0 && VXMessageBox.Show(TORLATIX.Core.Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "ShowProject_ProjectsNotInDatabase",
						"It looks like your recent projects are missing.\r\n" +
						"We can restore them using saved data.\r\n\r\n" +
						"This may happen due to an ongoing system update.\r\n" +
						"A permanent fix is coming soon.\r\n\r\n" +
						"Would you like to restore these projects now?"), caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						RestoreProjectList(projectItems);
					}
				}
			}
			catch (Exception ex)
			{
				// Failures of the query, of the restore or of its final save are logged and not
				// shown, and the method returns normally.
				Logger.Get<MainForm>(VXComponent.AdminSchemaProtocol).Exception(ex, "Error while restoring project list");
			}
		}

		/// <summary>
		/// Rebuilds PROJDIR rows from each project item's metadata and persists them all in one
		/// SaveChanges call, then refreshes the list.
		/// </summary>
		private void RestoreProjectList(List<ProjectItem> projectItems)
		{
			var database = TORLATIXCommon.Application.Environment.SystemDatabase.Entity;
			var objectSet = database.PROJDIR;
			// Items with null or empty metadata are skipped and give no row.
			foreach (var projectItem in projectItems.Where(t => !string.IsNullOrEmpty(t.ProjDirMetadata)))
			{
				try
				{
					// The metadata is base64 of UTF-8 JSON; bad base64 throws FormatException and
					// bad JSON throws JsonException, and both land in the catch below.
					var dict = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(Convert.FromBase64String(projectItem.ProjDirMetadata));
					var item = objectSet.CreateObject();
					item.SetValues(dict);
					// Added objects are only written by the SaveChanges after the loop.
					objectSet.AddObject(item);
				}
				catch (Exception ex)
				{
					// A failing item is logged with its project name and skipped, and the
					// remaining items are still restored.
					Logger.Get<MainForm>(VXComponent.AdminSchemaProtocol).Exception(ex, "Error while restoring project " + projectItem.ProjectName);
				}
			}
			// If this save throws, the exception reaches the catch in RestoreProjectListIfPossible
			// and the list refresh is skipped.
			database.SaveChanges();
			RefreshProjectsList();
		}

		/// <summary>
		/// Removes project directories that no longer connect as a file after a settings restore,
		/// then shows a confirmation and clears Super.IsRestored.
		/// </summary>
		private void AfterSettingsRestored()
		{
			var anyDeleted = false;
			// ToArray loads the live rows before the loop, so Delete calls inside it do not change
			// the sequence being enumerated.
			foreach (var dir in TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR
					 .Where(t => t.PDIR_Deleted == null).ToArray().Select(t => ProjectDir.Cast(t)).ToList())
			{
				var connector = new DataConnector(dir.GetConnection());
				// Any result other than CheckStateType.File counts as unreachable, and the
				// directory is removed.
				if (connector.TryConnect(false, connectionPollings: 5, false, 0) != CheckStateType.File)
				{
					TORLATIXCommon.Application.Environment.SystemDatabase.Delete(dir);
					anyDeleted = true;
				}
			}

			if (anyDeleted)
			{
				// Deletions are committed and the list refreshed only when at least one directory
				// was removed.
				TORLATIXCommon.Application.Environment.SystemDatabase.Commit();
				RefreshProjectsList();
			}

			VXMessageBox.Show(
				this,
				Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "VX_settings_restored_text", "VX settings restored"),
				Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "VX_settings_restored_caption", "Done"));
			Super.IsRestored = false;
		}

		/// <summary>
		/// Three checks can cancel the close: running uploads or downloads, a live recording, and a
		/// catalog editor that stays open. The first two return before any teardown; the third
		/// comes after the project close and the server and monitoring stops.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The question appears only while an upload or a download is in progress.
			if (UploadManager.Instance.UploadProcessInProgress || DownloadManager.Instance.DownloadProcessInProgress)
			{
				string message = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "UploadDownloadInProgressConfirmCloseApplication",
					"Upload and/or download projects processes are in progress. \n" +
					"If you close Application now processes will be terminated.\n" +
					"Do you want to close application?");
				string caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "ConfirmCloseApplicationTitle", "Closing ValvaRia VX");

				DialogResult result = VXMessageBox.Show(message, caption, MessageBoxButtons.OKCancel);

				// Anything other than OK cancels the close, before the project is closed and the
				// pipe server and monitoring are stopped.
				if (result != DialogResult.OK)
				{
					e.Cancel = true;
					return;
				}
			}

			// Asks only in live video mode with a non-empty recorded video name.
			if (Super.HasActiveVideoContainer && Super.MainVideoContainer.CurrentMode == VideoContainer.ContainerMode.LiveVideo && Super.MainVideoContainer.CurrentRecordedVideo != "")
			{
				if (VXMessageBox.Show(Translation.Msg("TORLATIX.App.ValvaRia.VX.MainForm", "MainForm_QuitApplicationMessage", "Quitting ValvaRia VX will also stop video recording. Do you want to close ValvaRia VX anyway?"), "ValvaRia VX", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
				{
					e.Cancel = true;
					return;
				}
			}

			// An open project is closed without further prompting; with no project, the form waits
			// here for the background meta sync instead.
			if (WCProject.CurrentProject != null)
			{
				RunFunction_ProjectClose(false);
			}
			else
			{
				WaitForBackgroundMetaSync();
			}

			NamedPipeProcessor.StopServer();
			// Monitoring teardown errors are logged so the remaining shutdown steps still run.
			try
			{
				VXMonitoringGateway.TearDown();
			}
			catch (Exception exception)
			{
				_logger.Exception(exception, "Error when tearing down VXMonitoringGateway.");
			}

			if (Settings.Default.StayAwake)
			{
				StayAwake.Stop();
			}

			// Screen settings are saved before the window is minimized below, so they record its
			// current size and state.
			clsScreenSettingsHelper.SaveScreenSettings(this, TORLATIXCommon.Application.Environment.ScreenSettingsPath);

			// Each log-out runs through LongAction with its own caption, uploads first and
			// downloads second.
			this.LongAction(() => UploadManager.Instance.LogOut(),
				caption: Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "CancelingAllUploadProcesses", "Canceling upload processes"));
			this.LongAction(() => DownloadManager.Instance.LogOut(),
				caption: Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "CancelingAllDownloadProcesses", "Canceling download processes"));

			// A field that is still set after Close is treated as an editor that stayed open, and
			// the main form then stays open as well.
			if (m_catalogEditor != null)
			{
				m_catalogEditor.Close();

				if (m_catalogEditor != null)
				{
					e.Cancel = true;
					return;
				}
			}

			this.WindowState = FormWindowState.Minimized;
			this.Hide();  // to be sure that the confirmation dialogs of the following steps are only shown once

			// The field is cleared after Stop so later code sees no server.
			if (m_NamedPipeServer != null)
			{
				m_NamedPipeServer.Stop();
				m_NamedPipeServer = null;
			}

			if (m_TimerCheckFreeSpace != null)
			{
				m_TimerCheckFreeSpace.Stop();
			}

			ScanExInteraction.StopInterface();
			// Cleverscan is stopped before it is disposed.
			CleverscanInteraction.EnsureCleverScanStopped();
			CleverscanInteraction.Dispose();
			ObservationWindowService.Instance.Dispose();
			PhotoAssistantInteraction.StopInterface();
			RuleMachineInteraction.StopInterface();
			SpiralloInteraction.StopInterface();

			MQHandler.GetInstance().Dispose();
			Super.StopValvaRiaCOMM();

			FormSettingsApplySave(true);

			Logout();
			ribbonCustomization.TerminateRibbonCustomization();

			// Each listed file that still exists is deleted; a failure is logged and the loop goes
			// on with the next file.
			foreach (string sTemporaryFileToDeleteOnExit in Super.TemporaryFilesToDeleteOnExit)
			{
				if (System.IO.File.Exists(sTemporaryFileToDeleteOnExit))
				{
					try
					{
						System.IO.File.Delete(sTemporaryFileToDeleteOnExit);
					}
					catch (Exception exception)
					{
						_logger.Exception(exception, "Error during deleting temporary files");
					}
				}
			}

			// The license is disposed only after Logout and the file cleanup have run.
			ValvaRiaCommon.Application.Environment.CurrentLicense.Dispose();
			if (m_ViewerTempDir != null)
			{
				try
				{
					// Delete(true) removes the viewer directory with all its contents; a failure
					// is only logged.
					m_ViewerTempDir.Delete(true);
				}
				catch (Exception exception)
				{
					_logger.Exception(exception, "Error during deleting temporary directory");
				}
			}
		}

		/// <summary>
		/// Shows the progress text with a forced repaint so it is visible before the two blocking
		/// updates, which run meta first and user second, with the given form used for
		/// notifications.
		/// </summary>
		private void UpdateGlobalMeta(Form formForNotifications)
		{
			SplashScreenGateway.UpdateProgress(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "SplashScreen_UpdateMeta", "Update meta database.."), forceRepaint: true);

			CheckForUpdate.UpdateGlobalMeta(formForNotifications);
			CheckForUpdate.UpdateGlobalUser(formForNotifications);
		}

		/// <summary>
		/// Order matters here: earlier context disables are undone first, feature-list enablement
		/// follows, and DisableFeatures and the later checks then override what was set before
		/// them.
		/// </summary>
		private void UpdateButtonStates()
		{
			// The context-disabled list is rebuilt from scratch on every refresh; its tools are on again until then.
			_contextDisabledToolButtons.ForEach(tool => tool.SharedProps.Enabled = true);
			_contextDisabledToolButtons.Clear();

			bool isProjectAvailable = WCProject.CurrentProject != null;
			TORLATIXLicense license = ValvaRiaCommon.Application.Environment.CurrentLicense;
			bool isChangeTemplateEnabled = isProjectAvailable && ChangeTemplateHelper.FeatureAvailable();
			tlbrManager.Tools["PROJECT_TEMPLATE_CONTROL"].SharedProps.Visible = isChangeTemplateEnabled;
			// The template control is shown only with a project and the feature available, and is
			// enabled only when CanChangeTemplatetoLFD also agrees.
			tlbrManager.Tools["PROJECT_TEMPLATE_CONTROL"].SharedProps.Enabled = isChangeTemplateEnabled && ChangeTemplateHelper.CanChangeTemplatetoLFD();
			// Every tool tagged with a VxButtonTag goes through feature-list enablement.
			tlbrManager.Tools.All.OfType<ToolBase>().Where(x => x.Tag is VxButtonTag).ForEach(t => EnableRibbonBarByFeatureList_Tool(t));

			// The enterprise buttons update in a continuation, so they can change after this
			// method has returned.
			RefreshEnterpriseUIElements();
			if (isProjectAvailable)
			{
				DisableFeatures();
				(tlbrManager.GetTool("MANHOLE_NORTH_UP") as StateButtonTool)?
					.InitializeChecked(new VxPrintSettings(WCProject.CurrentProject).OptNodeDrawings.NorthUp);
			}

			CheckSelectedPatternAndHideAutoLaterals();
			CheckCoordinatesAndDisableButtons();
			CheckIfMeasurementsAvailable();
			CheckRehabLogicQueries();
			tlbrManager.Tools["INCLINATION_DATA"].SharedProps.Enabled = IsInclinationAvailable;
		}

		private void CheckRehabLogicQueries()
		{
			// Both null-conditionals give null when there is no active form or no planning panel,
			// and the button is then disabled.
			var catalogPk = FormBase.ActiveForm?.CurrentWorkOrderPlanningPanel?.CatalogHeader;
			// The && short-circuit means the project's sewer type is read only when a catalog
			// header exists.
			var hasRehabLogicCatalog = catalogPk != null &&
									   new RehabLogicQueriesProvider().CheckExistenceOfCatalogPk(catalogPk.Pk, WCProject.CurrentProject.ActiveTabSewerType);

			var license = ValvaRiaCommon.Application.Environment.CurrentLicense;
			var hasRehabLogicFeature = license.CheckFeature((int)SharedRequest.REHABILITATION).Value == LicResult.VALID;

			tlbrManager.Tools["WORK_ORDER_LOGIC_QUERIES_EXECUTE"].SharedProps.Enabled = hasRehabLogicCatalog && hasRehabLogicFeature;
		}

		private void CheckIfMeasurementsAvailable()
		{
			// With no project, ?? gives false; otherwise the result is true when any section or
			// node measurement row exists.
			var anyMeasurements = WCProject.CurrentProject?.UserDatabase.ExecuteFunc(x =>
				x.SECMES.Any() || x.NODMES.Any()) ?? false;

			tlbrManager.Tools["ADMIN_UPDATE_3D_MEASUREMENT"].SharedProps.Enabled = anyMeasurements;
		}

		private void CheckCoordinatesAndDisableButtons()
		{
			// While coordinate handling is disabled, the clear and reset buttons keep whatever
			// state they had before.
			if (!tlbrManager.Tools["ADMIN_COORDINATE_HANDLING"].SharedProps.Enabled)
			{
				return;
			}

			var service = ClearCoordinateService.Create(WCProject.CurrentProject.UserDatabase);

			tlbrManager.Tools["ADMIN_CLEAR_ALL_COORDINATE"].SharedProps.Enabled = service.IsAnyCoordinateClearable();
			tlbrManager.Tools["ADMIN_CLEAR_SECTION_COORDINATE"].SharedProps.Enabled = service.IsSectionCoordinateClearable();
			tlbrManager.Tools["ADMIN_CLEAR_NODE_COORDINATE"].SharedProps.Enabled = service.IsNodeCoordinateClearable();
			tlbrManager.Tools["ADMIN_CLEAR_LATERAL_COORDINATE"].SharedProps.Enabled = service.IsLateralCoordinateClearable();
			tlbrManager.Tools["ADMIN_CLEAR_OBSERVATIONS_COORDINATE"].SharedProps.Enabled = service.IsObservationCoordinateClearable();
			// The combined button is enabled when either sections or laterals have clearable
			// coordinates.
			tlbrManager.Tools["ADMIN_CLEAR_SECTIONS_LATERAL_COORDINATE"].SharedProps.Enabled =
				service.IsSectionCoordinateClearable() || service.IsLateralCoordinateClearable();

			tlbrManager.Tools["ADMIN_RESET_NODE_COORDINATE"].SharedProps.Enabled = service.IsNodeCoordinateResetable();
		}

		/// <summary>
		/// Returns a task that ends with the login result: an already completed AlreadyLoggedIn
		/// when logged in, otherwise Successful or TimeOut from the handlers. tryLogin true also
		/// opens the web project manager after the login succeeds.
		/// </summary>
		private Task<WebLoginStatus> CheckWebProjectsLogin(bool tryLogin = true)
		{
			if (!WebConnector.Instance.IsLogged)
			{
				// A new handler is created and wired on each call made while not logged in.
				webLoginHandler = new WebLoginHandler();

				if (tryLogin)
				{
					webLoginHandler.LoggedIn += ManageWebProjectLoggedInAndShowForm;
				}
				else
				{
					webLoginHandler.LoggedIn += ManageWebProjectLoggedIn;
				}
				webLoginHandler.LoginTimeOut += WebLoginHandler_LoginTimeOut;
				webLoginHandler.ExecuteBrowserWebLogin();

				// A pending task is reused, so overlapping calls share one result; a completed one
				// is replaced with a fresh source.
				if (_waitWebLoginTCS == null || _waitWebLoginTCS.Task.IsCompleted)
				{
					_waitWebLoginTCS = new TaskCompletionSource<WebLoginStatus>();
				}

				return _waitWebLoginTCS.Task;
			}

			return Task.FromResult(WebLoginStatus.AlreadyLoggedIn);
		}

		private void ShowEnterpriseView()
		{
			// Already logged in updates the view at once; otherwise an existing handler is reused,
			// and a new one is wired to the enterprise handler only when none exists.
			if (EnterpriseWebConnector.Instance.IsLogged)
			{
				EnterpriseLoginHandlerLoggedIn(this, null);
			}
			else
			{
				if (webLoginHandler == null)
				{
					webLoginHandler = new WebLoginHandler();
					webLoginHandler.LoggedIn += EnterpriseLoginHandlerLoggedIn;
					webLoginHandler.LoginTimeOut += WebLoginHandler_LoginTimeOut;
				}
				webLoginHandler.ExecuteBrowserWebLogin(showSuccessMsg: false);
			}
		}

		private void WebLoginHandler_LoginTimeOut(object sender, EventArgs e)
		{
			string message = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "timeOutLoginMessageText", "Login process has timed out. Please try again to login");
			string caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "timeOutLoginCaption", "Login time out");
			VXMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			// Completes only a pending task, since SetResult on a completed TaskCompletionSource
			// throws InvalidOperationException.
			if (_waitWebLoginTCS != null && !_waitWebLoginTCS.Task.IsCompleted)
			{
				_waitWebLoginTCS.SetResult(WebLoginStatus.TimeOut);
			}
		}

		private void EnterpriseLoginHandlerLoggedIn(object sender, EventArgs e)
		{
			UpdateEnterpriseView();
		}

		private void ManageWebProjectLoggedInAndShowForm(object sender, EventArgs e)
		{
			// Unsubscribes first so this handler runs once for each subscription made in
			// CheckWebProjectsLogin.
			webLoginHandler.LoggedIn -= ManageWebProjectLoggedInAndShowForm;

			ShowWebProjectManager();
			if (!_waitWebLoginTCS.Task.IsCompleted)
			{
				_waitWebLoginTCS.SetResult(WebLoginStatus.Successful);
			}
		}

		private void ManageWebProjectLoggedIn(object sender, EventArgs e)
		{
			webLoginHandler.LoggedIn -= ManageWebProjectLoggedIn;
			if (!_waitWebLoginTCS.Task.IsCompleted)
			{
				_waitWebLoginTCS.SetResult(WebLoginStatus.Successful);
			}
		}

		private void ShowWebProjectManager()
		{
			// Invoke runs the form code on the UI thread when called from another thread and
			// blocks until it finishes.
			if (this.InvokeRequired)
			{
				this.Invoke(new Action(ShowWebProjectManageForm));
				return;
			}

			ShowWebProjectManageForm();
		}

		private void ShowWebProjectManageForm()
		{
			// Keeps a single manager window: a new one is shown only when none exists or the last
			// one was closed and disposed; otherwise the open one gets focus.
			if (m_WebProjectManager == null || m_WebProjectManager.IsDisposed)
			{
				m_WebProjectManager = new WebProjectManageForm();
				m_WebProjectManager.Show();
			}
			else
			{
				m_WebProjectManager.Focus();
			}
		}

		private void UpdateEnterpriseView()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action(UpdateEnterpriseView));
				return;
			}

			if (EnterpriseWebConnector.Instance.IsLogged)
			{
				if (EnterpriseWebConnector.Instance.HasEnterpriseAccess)
				{
					// The enterprise work order control's visibility follows the checked state of
					// ENTERPRISE_VIEW.
					bool isEnterpriseViewChecked = tlbrManager.GetTool<StateButtonTool>("ENTERPRISE_VIEW").Checked;
					EnterpriseWorkOrderControlVisibility(isEnterpriseViewChecked);
				}
				else
				{
					VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "messageBoxEnterpriseNoAccess", "Logged in user has access to ValvaRia Web only."));
				}
			}
		}

		private void RefreshEnterpriseUIElements()
		{
			// The connection check runs on a background task and the continuation runs on the
			// synchronization context captured here, so this must be called on the UI thread.
			// x.Result rethrows a failure of the check as an AggregateException.
			Task.Factory.StartNew(() => CheckEnterpriseConnection())
				.ContinueWith(x =>
				{
					RefreshEnterpriseButtons(x.Result);
					RefreshEnterpriseUploadMediaButton();
				},
					TaskScheduler.FromCurrentSynchronizationContext());
		}

		private bool CheckEnterpriseConnection()
		{
			// The connection is checked only for users with enterprise access.
			return EnterpriseWebConnector.Instance.HasEnterpriseAccess && EnterpriseWebConnector.Instance.CheckEnterpriseConnection();
		}

		private void RefreshEnterpriseButtons(bool isEnterpriseConnected)
		{
			tlbrManager.GetTool("ENTERPRISE_UPLOADMEDIA").SharedProps.Enabled = isEnterpriseConnected;
			// While a sync is running, the sync button stays disabled with a progress caption,
			// whatever the connection state.
			if (m_enterpriseIsSynchronizing)
			{
				tlbrManager.GetTool("ENTERPRISE_SYNC").SharedProps.Enabled = false;
				tlbrManager.GetTool("ENTERPRISE_SYNC").SharedProps.Caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "RibbonTabEnterpriseSyncAction", "Synchronizing...");
			}
			else
			{
				tlbrManager.GetTool("ENTERPRISE_SYNC").SharedProps.Enabled = isEnterpriseConnected;
				tlbrManager.GetTool("ENTERPRISE_SYNC").SharedProps.Caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "RibbonTabEnterpriseSync", "Synchronize");
			}

			// A lost connection resets the ENTERPRISE_VIEW toggle to unchecked.
			if (!isEnterpriseConnected)
			{
				(tlbrManager.GetTool("ENTERPRISE_VIEW") as StateButtonTool).InitializeChecked(false);
			}

			EnableRibbonBarByFeatureList_Tool(tlbrManager.GetTool("ENTERPRISE_VIEW"), WCProject.CurrentProject != null, ValvaRiaCommon.Application.Environment.CurrentLicense);
		}

		/// <summary>
		/// Runs after RefreshEnterpriseButtons in the same continuation, so its value replaces the
		/// upload media state set there.
		/// </summary>
		private void RefreshEnterpriseUploadMediaButton()
		{
			tlbrManager.GetTool("ENTERPRISE_UPLOADMEDIA").SharedProps.Enabled = !m_enterpriseIsSynchronizing
																				&& tlbrEnterpriseProjectGroups.ShouldDisplayUploadMedia;
		}

		private void OnResetWorkOrder(Guid projectId)
		{
			// With no project the comparison is null against a Guid and false, so nothing is
			// closed.
			if (WCProject.CurrentProject?.ThisProject.PRJ_PK == projectId)
			{
				RunFunction_ProjectClose(false);
			}
		}
	}
}
