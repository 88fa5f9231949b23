/*
 * Partial MainForm routines that run around opening a project. A background task reports the
 * opened project to an RPC service. Two update steps, both skipped in viewer mode, refresh
 * Interlis keys when jobs use a scoring catalog and convert point node shapes after the user
 * confirms. A backfill derives missing inspection directions and axial references from observation
 * and entry rows. UpdateNodeInspections runs the job-based pass before the unset-value pass, and
 * both change entities on the context passed in.
 */
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Enums;
using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using TORLATIX.ValvaRia.Database.RpcImplementation;
using TORLATIX.ValvaRia.DatabaseUpdater;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class MainForm : Form, IMainForm
	{
		/// <summary>
		/// The repository name and the directory list are read on the calling thread. The RPC work
		/// then runs on a thread-pool task that the caller does not wait for.
		/// </summary>
		private static void RegisterProjectOpening(PROJDIR projDir)
		{
			TORLATIX.ValvaRia.Database.Database systemDatabase = (TORLATIX.ValvaRia.Database.Database)TORLATIXCommon.Application.Environment.SystemDatabase;
			string repository = systemDatabase.Connector.Connector.InformationEx.FullName;
			// ToList runs the query now, so the task below works on this in-memory list.
			List<PROJDIR> projDirs = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.ToList<PROJDIR>();
			// The returned task is discarded, so a failure only reaches the catch below.
			Task.Run(async delegate()
			{
				try
				{
					RpcFeatures rpcFeatures = new RpcFeatures();
					int registeredCount = (await rpcFeatures.GetProjectItems(default(bool?), repository)).Count;
					// First-time seeding happens only when the service has no project items for
					// this repository and at least one directory exists. In that case all
					// accessible projects are registered before the open itself is reported.
					if (registeredCount == 0 && projDirs.Count > 0)
					{
						List<ValueTuple<PROJDIR, PROJECT>> accessibleProjects = new ProjectManagerService().GetAccessibleProjects(projDirs, (from t in projDirs
						select t.PDIR_PK).ToList<Guid>());
						await rpcFeatures.InitialRegisterProjects(accessibleProjects, repository);
					}
					// These project values are read inside the task after the awaits above, so
					// they reflect WCProject.CurrentProject at that moment.
					PROJECT thisProject = WCProject.CurrentProject.ThisProject;
					WC_DATABASE userDatabase = ((TORLATIX.ValvaRia.Database.Database)WCProject.CurrentProject.UserDatabase).Connector.Connector.InformationEx;
					WC_DATABASE metaDatabase = ((TORLATIX.ValvaRia.Database.Database)WCProject.CurrentProject.UserDatabase.MetaDatabase).Connector.Connector.InformationEx;
					string templateName = (WCProject.CurrentProject.CurrentTemplateSection != null) ? WCProject.CurrentProject.CurrentTemplateSection.Name : null;
					// A missing default catalog section yields null country and language through
					// the ?. operator.
					CatalogCountry? country = WCProject.CurrentProject.DefaultCatalogSection?.Catalog.Country;
					CatalogLanguage? language = WCProject.CurrentProject.DefaultCatalogSection?.Catalog.Language;
					await rpcFeatures.RegisterProjectOpen(projDir, thisProject, repository, userDatabase, metaDatabase, templateName, country, language);
				}
				catch (Exception ex)
				{
					// Errors are only logged and never rethrown, so opening the project is not
					// affected.
					Logger.Get<MainForm>(VXComponent.TestTool).Exception(ex, "Error while registering project opening in RPC");
				}
			});
		}

		/// <summary>
		/// The Interlis key update runs only when every gate passes: the app is not in viewer mode,
		/// the default template is not one of the two listed ids, the update check asks for it, and
		/// some job uses a scoring catalog by default.
		/// </summary>
		private void UpdateInterlisKeyForScoring(WCProject wcProject)
		{
			if (Super.ViewerMode)
			{
				return;
			}
			if (new Guid[]
			{
				Guid.Parse("b3daf306-12d4-4ad3-bda6-eaf7bfc78592"),
				Guid.Parse("5e4860cb-d725-4979-b55a-0eacf955e2dd")
			}.Any((Guid t) => t == wcProject.ThisProject.PRJ_DefTemplate_REF))
			{
				return;
			}
			if (!UpdateInterlisKeysForScoring.IsUpdateRequired(wcProject.UserDatabase))
			{
				return;
			}
			// Scoring catalogs are the template catalog headers whose custom type equals the
			// listed value.
			HashSet<Guid> scoringCatalogGuids = new HashSet<Guid>(from t in TemplateCatalogProvider.Instance.CatalogHeaders
			where t.CAT_CustomType == "VSA-2019"
			select t.CAT_PK);
			// Each job's three default catalog references are flattened and deduplicated. For
			// example, two jobs with section catalog A and no lateral or node catalog give {A,
			// null}; the loop skips nulls.
			Guid?[] jobDefaultCatalogs = (from t in wcProject.UserDatabase.Entity.JOB
			from Guid? item in new Guid?[]
			{
				t.JOB_DefSectionCat_REF,
				t.JOB_DefLateralCat_REF,
				t.JOB_DefNodeCat_REF
			}
			select item).Distinct<Guid?>().ToArray<Guid?>();
			bool usesScoringCatalog = false;
			foreach (Guid? guid in jobDefaultCatalogs.Where((Guid? t) => t != null))
			{
				if (scoringCatalogGuids.Contains(guid.Value))
				{
					usesScoringCatalog = true;
					break;
				}
			}
			if (!usesScoringCatalog)
			{
				return;
			}
			UpdateInterlisKeysForScoring.PerformUpdate(wcProject.UserDatabase);
		}

		/// <summary>
		/// Returns false only when the user cancels the prompt. It returns true when the conversion
		/// ran or was not needed, which covers viewer mode, projects at 15 or later, and projects
		/// with nothing to convert.
		/// </summary>
		private bool EnsureNodeShapesUpdated(WCProject wcProject, string previousVersion)
		{
			if (Super.ViewerMode || !this.IsProjectVersionBelow15(previousVersion))
			{
				return true;
			}
			if (!NodeShapeUpdater.RequiresNodeShapeUpdate(wcProject.UserDatabase))
			{
				return true;
			}
			string text = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "NodeShapeUpdateMessage", "Point node items will be converted to Multipoint.  This may stop other important features in ValvaRia VX from working in versions prior to v15.0.  Would you like to proceed?", new object[0]);
			string caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "NodeShapeUpdateCaption", "Point node conversion", new object[0]);
			if (VXMessageBox.Show(text, caption, MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return false;
			}
			GenericProgressBarDialogHandler progressBarData = new GenericProgressBarDialogHandler();
			progressBarData.Text = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "FillingMissingInspectionsProgress", "Converting node shapes", new object[0]);
			progressBarData.Title = Translation.Txt("TORLATIX.App.ValvaRia.VX.MainForm", "UpdatingNodeShapesTitle", "Updating to newer version", new object[0]);
			using (ProgressBarDialog progressBarDialog = new ProgressBarDialog(progressBarData))
			{
				// The work is attached before ShowDialog, which blocks until the modal dialog
				// closes.
				progressBarData.ProcessToPerform = delegate()
				{
					UpdateNodeShapeUpdater.PerformUpdateNodeShapes(wcProject.UserDatabase);
				};
				progressBarDialog.ShowDialog(this);
			}
			return true;
		}

		/// <summary>
		/// Null or empty counts as below. The check uses System.Version comparison, so "2023.14.9"
		/// is below and "2023.15.0" is not. An unparseable string leaves currentVersion null, which
		/// the &lt; operator treats as below.
		/// </summary>
		private bool IsProjectVersionBelow15(string projectVersion)
		{
			if (string.IsNullOrEmpty(projectVersion))
			{
				return true;
			}
			Version minRequiredVersion;
			Version.TryParse("2023.15.0", out minRequiredVersion);
			Version currentVersion;
			Version.TryParse(projectVersion, out currentVersion);
			return currentVersion < minRequiredVersion;
		}

		/// <summary>
		/// Either the application-wide read-only flag or the connector's read-only flag makes the
		/// database read-only.
		/// </summary>
		private static bool IsDatabaseReadOnlyMode(TORLATIX.ValvaRia.Database.Database db)
		{
			if (Core.Core.Application.ReadOnlyMode)
			{
				return true;
			}
			if (db.Connector.ReadOnly)
			{
				return true;
			}
			return false;
		}

		private void UpdateIcon()
		{
			if (this._canUpdateIcon)
			{
				base.Icon = VxIconProvider.GetIcon();
			}
		}

		private void UpdateNodeInspections(WCUSEREntities ent)
		{
			this.UpdateNodeInspectionsFromJob(ent);
			this.UpdateNodeInspectionsUnsetValues(ent);
		}

		/// <summary>
		/// Fills two fields only where they are unset, and only on live inspections of the three
		/// listed templates. The direction comes from the observations' part types ordered by
		/// depth. The axial reference comes from the node's single outlet entry drop.
		/// </summary>
		private void UpdateNodeInspectionsUnsetValues(WCUSEREntities ent)
		{
			List<Guid> relevantTemplates = new List<Guid>(10)
			{
				Guid.Parse("9511bd5b-4c04-4f0e-983f-f498cdbb22e8"),
				Guid.Parse("31baf53f-e7bb-4ba7-95ba-b11ec81597db"),
				Guid.Parse("5a536be0-7918-4de9-aaeb-a2afc3301415")
			};
			// This query is deferred and is reused below to select the inspections to update.
			IQueryable<NODINSP> nodinsp = ent.NODINSP.Where((NODINSP t) => t.INS_Deleted == null && t.INS_Template_REF != null && relevantTemplates.Contains(t.INS_Template_REF.Value));
			var lst = (from t in nodinsp
			select new { t.INS_PK, t.INS_Node_FK, t.INS_InspectionDir, t.INS_AxialRef }).ToList();
			// This list holds inspection keys, while missingAxialRef holds node keys, because the
			// axial value is derived per node.
			List<Guid> missingInspDir = (from t in lst
			where t.INS_InspectionDir == null
			select t.INS_PK).ToList<Guid>();
			List<Guid> missingAxialRef = (from t in lst
			where string.IsNullOrEmpty(t.INS_AxialRef)
			select t.INS_Node_FK).ToList<Guid>();
			if (missingInspDir.Count == 0 && missingAxialRef.Count == 0)
			{
				return;
			}
			Dictionary<Guid, int> updateInspDir = new Dictionary<Guid, int>();
			Dictionary<Guid, string> updateAxialRef = new Dictionary<Guid, string>();
			IQueryable<NODOBS> obsQuery = ent.NODOBS.Where((NODOBS t) => t.OBS_Deleted == null && t.OBS_OpCode != null && t.OBS_OpCode != string.Empty && t.OBS_PartType != null && t.OBS_PartType != string.Empty);
			// Observations are loaded once, then grouped in memory by inspection, keeping only
			// inspections that lack a direction.
			foreach (var item in from t in (from t in obsQuery
			select new { t.OBS_Inspection_FK, t.OBS_Depth, t.OBS_PartType }).ToList()
			where missingInspDir.Contains(t.OBS_Inspection_FK)
			group t by t.OBS_Inspection_FK)
			{
				var orderedDepth = from t in item
				orderby t.OBS_Depth
				select t;
				var first = orderedDepth.First();
				var last = orderedDepth.Last();
				// The first and last observations by depth decide the direction. For example,
				// first J and last other gives 1, and first other and last J gives 2. If both are
				// J or neither is, the direction stays unset.
				if (first.OBS_PartType == "J" && last.OBS_PartType != "J")
				{
					updateInspDir.Add(item.Key, 1);
				}
				else if (first.OBS_PartType != "J" && last.OBS_PartType == "J")
				{
					updateInspDir.Add(item.Key, 2);
				}
			}
			// Only non-deleted outlet entries that carry a drop value count.
			IQueryable<NODENTRY> entryQuery = ent.NODENTRY.Where((NODENTRY t) => t.NOE_Deleted == null && t.NOE_Drop != null && t.NOE_Type == "OUL");
			foreach (var item2 in from t in (from t in entryQuery
			select new { t.NOE_Node_FK, NOEDrop = t.NOE_Drop.Value }).ToList()
			where missingAxialRef.Contains(t.NOE_Node_FK)
			group t by t.NOE_Node_FK)
			{
				// A node gets a value only when it has exactly one such entry. A drop of 0.05
				// gives "1", and a drop of 0.1 or more gives "2".
				if (item2.Count() <= 1)
				{
					if (item2.First().NOEDrop < 0.1m)
					{
						updateAxialRef.Add(item2.Key, "1");
					}
					else
					{
						updateAxialRef.Add(item2.Key, "2");
					}
				}
			}
			if (updateInspDir.Count > 0)
			{
				// The values are written onto tracked entities, looked up by inspection key.
				ent.NODINSP.Where((NODINSP t) => updateInspDir.Keys.Contains(t.INS_PK)).ForEach(delegate(NODINSP t)
				{
					t.INS_InspectionDir = new int?(updateInspDir[t.INS_PK]);
				});
			}
			if (updateAxialRef.Count > 0)
			{
				// This sets the axial reference on every inspection of the node that is not
				// deleted, is on one of the listed templates and has no value yet.
				nodinsp.Where((NODINSP t) => updateAxialRef.Keys.Contains(t.INS_Node_FK) && (t.INS_AxialRef == null || t.INS_AxialRef == string.Empty)).ForEach(delegate(NODINSP t)
				{
					t.INS_AxialRef = updateAxialRef[t.INS_Node_FK];
				});
			}
		}
	}
}
