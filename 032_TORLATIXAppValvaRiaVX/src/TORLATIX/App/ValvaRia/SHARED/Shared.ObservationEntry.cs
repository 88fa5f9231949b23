using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using ValvaRia.Validation.DataEntry.BRAREZA;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.SHARED
{
	/// <summary>What the observation entry window uses of the shared modules: its layout, speech and the checks of a new or edited observation.</summary>
	public static partial class Shared
	{
		/// <summary>The culture numbers are written in where the program needs a fixed format (decimal point).</summary>
		public static CultureInfo USCulture { get; } = CultureInfo.GetCultureInfo("en-US");

		/// <summary>Saves a window's pane layout in the layout profile profileName.</summary>
		public static void SaveDockManagerSettings(Form form, string profileName, UltraDockManager dockManager)
		{
			var profile = LayoutProfile.GetByName(profileName) ?? new LayoutProfile(profileName, null);
			profile.Save(dockManager);
			Log.Info("Layout of {0} saved in profile {1}.", form.Name, profile.Name);
		}

		/// <summary>Shows again the panes of a window that the user closed.</summary>
		public static void DockmanagerShowHiddenWindows(UltraDockManager dockManager) => dockManager.ShowAll();

		/// <summary>Reads a text aloud; this program has no speech output, so the text is only logged.</summary>
		public static void SpeechSpeak(string text) => Log.Info("Speech: {0}", text);

		/// <summary>Checks a new pipe observation by the rules of its inspection's catalog; tells the user why it is refused.</summary>
		public static bool Validate_NEW_SECOBS(SECINSP inspection, SECOBS observation) => ValidateSecobs(inspection, observation);

		public static bool Validate_EDIT_SECOBS(SECINSP inspection, SECOBS observation) => ValidateSecobs(inspection, observation);

		public static bool Validate_NEW_NODOBS(CatalogHelper catalog, NODINSP inspection, NODOBS observation) => ValidateNodobs(catalog, inspection, observation);

		public static bool Validate_EDIT_NODOBS(CatalogHelper catalog, NODINSP inspection, NODOBS observation) => ValidateNodobs(catalog, inspection, observation);

		/// <summary>Only BRAREZA catalogs (PACP/LACP) have entry rules here; others pass.</summary>
		private static bool ValidateSecobs(SECINSP inspection, SECOBS observation)
		{
			if (CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF ?? Guid.Empty)?.Catalog?.BaseType != "BRAREZA" || inspection.SECTION == null)
				return true;
			List<IObservation> others = inspection.SECOBS.Where(o => o.OBS_Deleted == null && o.OBS_PK != observation.OBS_PK).Cast<IObservation>().ToList();
			return Report(new BrarezaSecobsValidation().Validate(inspection.SECTION, inspection, others, observation));
		}

		private static bool ValidateNodobs(CatalogHelper catalog, NODINSP inspection, NODOBS observation)
		{
			if (catalog?.Catalog?.BaseType != "BRAREZA" || inspection.NODE == null)
				return true;
			List<IObservation> all = inspection.NODOBS.Where(o => o.OBS_Deleted == null).Cast<IObservation>().ToList();
			string template = WCProject.CurrentProject?.CurrentTemplateNode?.Name ?? string.Empty;
			return Report(new BrarezaNodobsValidation(template, WCProject.CurrentProject?.CurrentTemplateSection.Unit()).Validate(inspection.NODE, inspection, all, observation));
		}

		private static bool Report(ValidationResult result)
		{
			if (result.IsValid)
				return true;
			VXMessageBox.Show(string.Join(Environment.NewLine + Environment.NewLine, result.Messages), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}
	}
}
