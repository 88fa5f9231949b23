using System.IO;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.OBS_CONTROLS;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.DataValidator;
using TORLATIX.ValvaRia.Standards;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class MainForm
	{
		/// <summary>
		/// DATAEXCHANGE_VALIDATION: checks the open project's data by the validation rule file of its
		/// default job's catalog (the one chosen for it, else the standard's own file, else default.xml
		/// in DataRoot\Common\DataValidator), tells the user the errors and warnings found and writes
		/// them into an Excel log in the project's Misc\Docu folder.
		/// </summary>
		private void ValidateOpenProject()
		{
			if (OpenProject == null)
				return;
			var service = new PanelForValidationService();
			CatalogHelper catalog = ObservationCatalogs.EnsureLoaded(OpenProject.GetSelectedOrDefaultJob()?.JOB_DefSectionCat_REF);
			string dataRoot = TORLATIXCommon.Application.Environment.DataRoot;
			// The standard's own rule file is written from its catalog the first time it is needed.
			if (catalog?.Catalog.Key != null && !File.Exists(service.GetValidationFile(catalog, SewerItemType.kSEWERITEM_SECTION, false)))
			{
				Directory.CreateDirectory(Path.Combine(dataRoot, "Common\\DataValidator"));
				FormBaseService.CreateRulesFromCatalog(false, catalog.Catalog.Key.Value, OpenProject.CurrentTemplateSection ?? new TORLATIX.ValvaRia.Template.WCTemplate());
			}
			if (!service.IsValidationFileAvailable(catalog, SewerItemType.kSEWERITEM_SECTION, false))
			{
				VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "Validation_NoRuleFile", "No validation rule file was found in '{0}'.", Path.Combine(dataRoot, "Common\\DataValidator")), Text);
				return;
			}
			string ruleFile = service.GetDefaultValidationFilePath(service.GetValidatorSettingKey(catalog, SewerItemType.kSEWERITEM_SECTION), dataRoot)
				?? service.GetValidationFile(catalog, SewerItemType.kSEWERITEM_SECTION, false);
			if (!File.Exists(ruleFile))
				ruleFile = Path.Combine(dataRoot, "Common\\DataValidator", "default.xml");

			var validator = new ProjectValidator(OpenProject.UserDatabase.Connector.CreateStoreConnection(), new FileInfo(ruleFile), OpenProject.UserDatabase.MetaDatabase.Connector.CreateStoreConnection());
			validator.Validate();
			if (validator.LastValidationResult == null)
			{
				VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "Validation_Failed", "The project could not be validated with '{0}'; the log tells why.", Path.GetFileName(ruleFile)), Text);
				return;
			}
			service.GenerateRuleFailsValidationResult(validator.LastValidationResult, out int errors, out int warnings, out int observationErrors, out int observationWarnings);
			string log = service.WriteLogToExcelFile(validator.LastValidationResult, validator.Definition);
			VXMessageBox.Show(this, Translation.Msg(CLASS_NAME, "Validation_Done",
				"Validated with '{0}': {1} inspection error(s), {2} inspection warning(s), {3} observation error(s), {4} observation warning(s). The log is '{5}'.",
				Path.GetFileName(ruleFile), errors, warnings, observationErrors, observationWarnings, log), Text);
		}
	}
}
