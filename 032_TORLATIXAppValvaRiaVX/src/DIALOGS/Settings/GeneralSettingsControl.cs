/*
 * Drives the general settings page. It puts translated captions and tooltips on the options, fills
 * the two report naming dropdowns from stored settings, loads six checkbox values from the program
 * configuration, and decides which options are visible. The constructor translates texts and
 * applies visibility; Load fills the dropdowns, syncs the monitoring checkbox and applies
 * visibility again. AfterSettingsLoaded sets _settingsLoaded, and until then the CheckedChanged
 * handlers ignore changes. Visibility depends on user level, the Show all options box, country, a
 * license module, the current template and a GDMS check, and ticking Show all options reruns the
 * whole pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.ReportNaming;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win.UltraWinToolTip;
using TORLATIX.App.ValvaRia.VX.SpecialModules;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Settings
{
    public partial class GeneralSettingsControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Translation context passed as the first argument of every Txt and Tip lookup in this
        /// class, so changing it changes which translation entries are looked up.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.SettingsDialog";

        /// <summary>
        /// Set only by AfterSettingsLoaded. While it is false, the monitoring and pipe start
        /// handlers return early, so Checked changes made before that point neither save a
        /// monitoring decision nor raise UpdateActiveFormVisualPipe.
        /// </summary>
        private bool _settingsLoaded = false;
        /// <summary>
        /// Cleared on each Load and set to true only when the pipe start checkbox changes after
        /// AfterSettingsLoaded; the private setter means outside code can only read it.
        /// </summary>
        public bool UpdateActiveFormVisualPipe { get; private set; }

        /// <summary>
        /// One tooltip manager shared by all controls; SetToolTip registers each control's tooltip
        /// on it.
        /// </summary>
        UltraToolTipManager m_ToolTip = new UltraToolTipManager();

        public GeneralSettingsControl()
        {
            // InitializeComponent must run first: InitializeTranslations writes to the controls it
            // creates, and SetToolTip walks their Parent chain, which exists only once they are
            // nested in their panels.
            InitializeComponent();
            // DesignMode is not yet reliable inside a constructor, so the LicenseManager usage
            // mode is checked as well; in the designer, translations and visibility rules, which
            // read application state, are skipped.
            if (this.DesignMode || System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
            {
                return;
            }

            InitializeTranslations();

            // Show all options starts unchecked, so this first pass runs with showAll false even
            // for high-level users; Load repeats the pass.
            AdjustSettingsVisibility();
        }

        /// <summary>
        /// Only six checkboxes get values from the configuration here. Each lookup passes a default
        /// as its second argument, some of them country-dependent: ManholeNamesInInspDir passes
        /// false in New Zealand and true elsewhere, and GridEnterDontMoveToNextField passes true
        /// only for Japan. The flag is set after the assignments, so any handler reacting to them
        /// still sees it false.
        /// </summary>
        public void AfterSettingsLoaded()
        {
            ProgramConfig programConfig = TORLATIXCommon.Application.Configuration;

            setGeneralSettings_GridShowRowNumbers.Checked = programConfig.GetFirstSettingBool("GeneralSettings_GridShowRowNumbers", true);
            setGeneralSettings_ManholeNamesInInspDir.Checked = programConfig.GetFirstSettingBool("GeneralSettings_ManholeNamesInInspDir", !CountryLanguageHelper.IsNewZealand);
            setGeneralSettings_ActivatePacpUSValidation.Checked = programConfig.GetFirstSettingBool("ActivatePacpUSValidation", true);
            setGeneralSettings_ActivateLacpUSValidation.Checked = programConfig.GetFirstSettingBool("ActivateLacpUSValidation", true);
            setGeneralSettings_ActivateMacpUSValidation.Checked = programConfig.GetFirstSettingBool("ActivateMacpUSValidation", true);
            setGeneralSettings_GridEnterDontMoveToNextField.Checked = programConfig.GetFirstSettingBool("GeneralSettings_GridEnterDontMoveToNextField", CountryLanguageHelper.IsJapan);

            _settingsLoaded = true;
        }

        /// <summary>
        /// Recomputes every visibility rule from scratch, which is why it can be rerun whenever
        /// Show all options changes. The country, template and GDMS rules are split into helpers,
        /// and each helper that takes showAll lets it override its condition.
        /// </summary>
        public void AdjustSettingsVisibility()
        {
            bool showAll = false;
            // Level 9 is the lowest level that sees Show all options. Below it the box is hidden
            // and showAll stays false even if the box is still checked, so such users never see
            // options gated only on showAll.
            if (TORLATIXCommon.Application.CurrentUser.UserLevel < 9)
            {
                setGeneralSettings_ShowAllOptions.Visible = false;
            }
            else
            {
                setGeneralSettings_ShowAllOptions.Visible = true;
                showAll = setGeneralSettings_ShowAllOptions.Checked;
            }

            UpdateVisibilityForJapanFields(showAll);
            UpdateVisibilityForPacpSettings(showAll);
            UpdateVisibilityForReportNumberingSettings();
            UpdateVisibilityForNewZealandSettings(showAll);
            UpdateVisibilityForGdmsSettings();
            UpdateVisibilityForImportedNodeProtectionSetting();

            // The laterals option is enabled only when the ElectroScan module license check
            // returns Activated. Visible is showAll OR Enabled: with showAll and no license it
            // appears greyed out, and with the license it appears regardless of showAll.
            setGeneralSettings_DontAutoCreateLaterals.Enabled = ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(TORLATIX.Net.Enums.Modules.ElectroScan).Value == TORLATIX.Net.Enums.LicResult.Activated;
            setGeneralSettings_DontAutoCreateLaterals.Visible = showAll || setGeneralSettings_DontAutoCreateLaterals.Enabled;
            // These two options have no other condition, so only users of level 9 or above with
            // Show all options ticked see them.
            setGeneralSettings_HideDistanceEditWarning.Visible = showAll;

            setGeneralSettings_DoNotModifyCoordinatesOnMapStartUp.Visible = showAll;
        }

        private void UpdateVisibilityForGdmsSettings()
        {
            // Hidden whenever the GDMS strang concept check is true; showAll does not override
            // this.
            setGeneralSettings_DoNotModifyZWhenRecalculating.Visible = !WrcAndDmsFeatures.IsGDMSStrangConcept();
        }

        private void UpdateVisibilityForImportedNodeProtectionSetting()
        {
            // Both null-conditionals yield a null template name when no project or template
            // section is current, and that null goes straight into the ISYBAU/DWA check.
            string templateName = WCProject.CurrentProject?.CurrentTemplateSection?.Name;
            bool isIsybauOrDwa = TORLATIX.ValvaRia.LOGIC.StandardSpecificLogic.IsIsybauOrDwa(templateName);
            // Hidden for ISYBAU or DWA templates, with no showAll override.
            setGeneralSettings_ProtectImportedNodeGeometry.Visible = !isIsybauOrDwa;
        }

        private void UpdateVisibilityForReportNumberingSettings()
        {
            // The whole report naming panel is hidden unconditionally, yet Load still fills both
            // dropdowns, so their selections reflect the stored settings even while they are
            // invisible.
            pnlReportNumberNaming.Visible = false;
        }

        private void UpdateVisibilityForNewZealandSettings(bool showAll)
        {
            // Shown outside New Zealand, and in New Zealand only with showAll; this matches the
            // default in AfterSettingsLoaded, which is false in New Zealand.
            setGeneralSettings_ManholeNamesInInspDir.Visible = showAll || !CountryLanguageHelper.IsNewZealand;
        }

        private void UpdateVisibilityForPacpSettings(bool showAll)
        {
            // One flag drives all three validation boxes: they are visible for North and South
            // American countries, and elsewhere only with showAll.
            bool showPacp = showAll || CountryLanguageHelper.IsNorthAmericanCountry || CountryLanguageHelper.IsSouthAmericanCountry;
            setGeneralSettings_ActivatePacpUSValidation.Visible = showPacp;
            setGeneralSettings_ActivateLacpUSValidation.Visible = showPacp;
            setGeneralSettings_ActivateMacpUSValidation.Visible = showPacp;
        }

        private void UpdateVisibilityForJapanFields(bool showAll)
        {
            // Visible in Japan, where AfterSettingsLoaded also defaults it to true; elsewhere only
            // with showAll.
            setGeneralSettings_GridEnterDontMoveToNextField.Visible = showAll || CountryLanguageHelper.IsJapan;
        }

        private void GeneralSettingsControl_Load(object sender, EventArgs e)
        {
            // Same design-time guard as the constructor, because Load can also fire while the
            // control is hosted in the designer.
            if (this.DesignMode || System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
            {
                return;
            }

            // The type codes must match the case labels in PrepareReportNamingSettings exactly, or
            // the combo falls back to the enum's default value.
            PrepareReportNamingSettings(setGeneralSettings_ReportNumberNamingSec, "SEC");
            PrepareReportNamingSettings(setGeneralSettings_ReportNumberNamingLat, "LAT");

            // The checkbox is shown and synced only when the monitoring gateway is active.
            // SetMonitoringFlag is also what attaches chkVXMonitoring_CheckedChanged, so the
            // handler is never subscribed while the gateway is inactive.
            chkVXMonitoring.Visible = TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring.VXMonitoringGateway.Active;
            if (TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring.VXMonitoringGateway.Active)
            {
                SetMonitoringFlag();
            }
            // Reset here so only pipe start changes made after loading set it.
            UpdateActiveFormVisualPipe = false;

            // Rerun after the dropdowns and monitoring box are prepared, reapplying all rules with
            // the current state of Show all options.
            AdjustSettingsVisibility();
        }

        /// <summary>
        /// Reads the stored format name and parses it into ReportNamingFormat. It then binds cb to
        /// five display/value pairs whose values are the enum names, and selects the parsed value.
        /// Example: a stored value of "UpstreamManhole" parses and selects the entry displayed as
        /// the translated "Upstream manhole".
        /// </summary>
        private void PrepareReportNamingSettings(ComboBox cb, string type)
        {
            object settingValue = null;
            switch (type)
            {
                case "SEC":
                    // The result of GetSetting is cast to object[] and only its first element is
                    // used. A null result leaves settingValue null, while a value of any other
                    // type throws InvalidCastException at the cast.
                    settingValue = ((object[])TORLATIXCommon.Application.Configuration.GetSetting("GeneralSettings_ReportNumberNamingSec"))?.FirstOrDefault();
                    break;
                case "LAT":
                    settingValue = ((object[])TORLATIXCommon.Application.Configuration.GetSetting("GeneralSettings_ReportNumberNamingLat"))?.FirstOrDefault();
                    break;
            }

            // An unknown type code, a missing setting or an unparsable string all end as the
            // enum's default value, because TryParse's result is discarded. This TryParse overload
            // is case-sensitive and also accepts numeric strings.
            string namingFormatStr = settingValue?.ToString() ?? string.Empty;
            ReportNamingFormat reportNamingFormat = default;
            _ = Enum.TryParse(namingFormatStr, out reportNamingFormat);

            // Each item's Value is the enum name, so SelectedValue can be matched against
            // reportNamingFormat.ToString(); a format with no item here cannot be selected.
            List<DisplayValueItem<string, string>> reportNamingFormats = new List<DisplayValueItem<string, string>>
            {
                new DisplayValueItem<string, string>(Translation.Txt(CLASS_NAME, "None", "None"), ReportNamingFormat.None.ToString()),
                new DisplayValueItem<string, string>(Translation.Txt(CLASS_NAME, "DateContNumber", "Date + cont. number"), ReportNamingFormat.DateContNumber.ToString()),
                new DisplayValueItem<string, string>(Translation.Txt(CLASS_NAME, "UpstreamManhole", "Upstream manhole"), ReportNamingFormat.UpstreamManhole.ToString()),
                new DisplayValueItem<string, string>(Translation.Txt(CLASS_NAME, "ManholesDate", "DownstreamMH UpstreamMH Date"), ReportNamingFormat.ManholesDate.ToString()),
                new DisplayValueItem<string, string>(Translation.Txt(CLASS_NAME, "ManholesInspectionDate", "DownstreamMH UpstreamMH Inspection Date"), ReportNamingFormat.ManholesInspectionDate.ToString()),
            }.ToList();

            cb.BeginUpdate();
            // DataSource is cleared first because Items cannot be modified while a data source is
            // bound; BeginUpdate and EndUpdate suppress redraws during the rebind.
            cb.DataSource = null;
            cb.Items.Clear();
            cb.DataSource = reportNamingFormats;
            cb.DisplayMember = "Display";
            cb.ValueMember = "Value";
            // Assigned after DisplayMember and ValueMember so the match is made against each
            // item's Value property.
            cb.SelectedValue = reportNamingFormat.ToString();
            cb.EndUpdate();
            cb.Enabled = true;
        }

        /// <summary>
        /// Replaces the designer captions with translated texts and attaches tooltips. For each
        /// option, Text is assigned before SetToolTip because the tooltip title is built from that
        /// text. The page size and decimal places spinners have no caption of their own, so their
        /// title comes from the label beside them.
        /// </summary>
        private void InitializeTranslations()
        {
            chkVXMonitoring.Text = Translation.Txt(CLASS_NAME, "setVXMonitoring", "Enable/disable VX Monitoring");
            setGeneralSettings_OpenLastProject.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_OpenLastProject", "On startup, open last project");
            string txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_OpenLastProject", "Activate this to open the last project used after application startup");
            SetToolTip(setGeneralSettings_OpenLastProject, setGeneralSettings_OpenLastProject.Text, txtTip);
            setGeneralSettings_ActivatePacpUSValidation.Text = Translation.Tip(CLASS_NAME, "setGeneralSettings_ActivatePacpUSValidation", "Activate PACP validation");
            setGeneralSettings_ActivateLacpUSValidation.Text = Translation.Tip(CLASS_NAME, "setGeneralSettings_ActivateLacpUSValidation", "Activate LACP validation");
            setGeneralSettings_ActivateMacpUSValidation.Text = Translation.Tip(CLASS_NAME, "setGeneralSettings_ActivateMacpUSValidation", "Activate MACP validation");

            setGeneralSettings_AlwaysShowNodeIdPopup.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_AlwaysShowNodeIdPopup", "Always show ‘Node ID Changed’ popup");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_AlwaysShowNodeIdPopup", "Forces the ‘Node ID Changed’ popup to appear every time, even if ‘Remember my choice’ is selected.");
            SetToolTip(setGeneralSettings_AlwaysShowNodeIdPopup, setGeneralSettings_AlwaysShowNodeIdPopup.Text, txtTip);

            setGeneralSettings_DoNotModifyZWhenRecalculating.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_DoNotModifyZWhenRecalculating", "Edit geometry in XY only");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_DoNotModifyZWhenRecalculating", "Edit geometry in XY only");
            SetToolTip(setGeneralSettings_DoNotModifyZWhenRecalculating, setGeneralSettings_DoNotModifyZWhenRecalculating.Text, txtTip);

            setGeneralSettings_DoNotModifyCoordinatesOnMapStartUp.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_DoNotModifyCoordinatesOnMapStartUp", "Do not modify coordinates on Map/3D startup");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_DoNotModifyCoordinatesOnMapStartUp", "Activate this to prevent ValvaRia from modifying coordinates of manholes and pipes when starting Map/3D application");
            SetToolTip(setGeneralSettings_DoNotModifyCoordinatesOnMapStartUp, setGeneralSettings_DoNotModifyCoordinatesOnMapStartUp.Text, txtTip);

            setGeneralSettings_ProtectImportedNodeGeometry.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ProtectImportedNodeGeometry", "Protect imported physical node coordinates and depth");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_ProtectImportedNodeGeometry", "Activate this to prevent automatic recalculation from moving imported manholes/nodes or changing their depth. Always active for ISYBAU/DWA projects.");
            SetToolTip(setGeneralSettings_ProtectImportedNodeGeometry, setGeneralSettings_ProtectImportedNodeGeometry.Text, txtTip);

            setGeneralSettings_ShowAllOptions.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ShowAllOptions", "Show all options");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_ShowAllOptions", "Show all options");
            SetToolTip(setGeneralSettings_ShowAllOptions, setGeneralSettings_ShowAllOptions.Text, txtTip);

            setGeneralSettings_WarnOnCancel.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_WarnOnCancel", "Warning message on cancel data entry");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_WarnOnCancel", "Activate this to get a warning message everytime I cancel data entry");
            SetToolTip(setGeneralSettings_WarnOnCancel, setGeneralSettings_WarnOnCancel.Text, txtTip);

            setGeneralSettings_KeepObsDialogOpenOnSave.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_KeepObsDialogOpenOnSave", "Keep Observation entry open when saving");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_KeepObsDialogOpenOnSave", "Activate this so that the observation entry dialog will not close when saving a new observation");
            SetToolTip(setGeneralSettings_KeepObsDialogOpenOnSave, setGeneralSettings_KeepObsDialogOpenOnSave.Text, txtTip);

            setGeneralSettings_GridShowRowNumbers.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_GridShowRowNumbers", "Grid show row number instead of SortOrder field");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_GridShowRowNumbers", "Activate this to show row numbers instead of SortOrder field in all grids");
            SetToolTip(setGeneralSettings_GridShowRowNumbers, setGeneralSettings_GridShowRowNumbers.Text, txtTip);

            setGeneralSettings_ObsGraphicalClock.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ObsGraphicalClock", "Graphical clock for entering clock positions");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_ObsGraphicalClock", "Activate this to replace Clock position text fields in the Observation Entry dialog with a graphical clock");
            SetToolTip(setGeneralSettings_ObsGraphicalClock, setGeneralSettings_ObsGraphicalClock.Text, txtTip);

            setGeneralSettings_DontAutoCreateLaterals.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_DontAutoCreateLaterals", "Don't auto create laterals");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_DontAutoCreateLaterals", "Activate this to not ask to auto create laterals when inspection has been finished");
            SetToolTip(setGeneralSettings_DontAutoCreateLaterals, setGeneralSettings_DontAutoCreateLaterals.Text, txtTip);

            setGeneralSettings_GridEnterDontMoveToNextField.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_GridEnterDontMoveToNextField", "Don't move to next field when pressing enter");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_GridEnterDontMoveToNextField", "When activated, cursor won't move to next field when pressing enter");
            SetToolTip(setGeneralSettings_GridEnterDontMoveToNextField, setGeneralSettings_GridEnterDontMoveToNextField.Text, txtTip);

            setGeneralSettings_SectionLengthConfirmationForAbandonedInspections.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_SectionLengthConfirmationForAbandonedInspections", "Section length confirmation message for abandoned inspections");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_SectionLengthConfirmationForAbandonedInspections", "Activate this to display confirmation message for abandoned inspections to set section length");
            SetToolTip(setGeneralSettings_SectionLengthConfirmationForAbandonedInspections, setGeneralSettings_SectionLengthConfirmationForAbandonedInspections.Text, txtTip);

            setGeneralSettings_OpenPicturePreviewDialog.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_OpenPicturePreviewDialog", "Open picture preview dialog before save");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_OpenPicturePreviewDialog", "Activate this to display to open picture preview dialog before save image to observation");
            SetToolTip(setGeneralSettings_OpenPicturePreviewDialog, setGeneralSettings_OpenPicturePreviewDialog.Text, txtTip);

            setGeneralSettings_ManholeNamesInInspDir.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ManholeNamesInInspDir", "Show manhole names in inspection direction");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_ManholeNamesInInspDir", "Not Active: shows 'Upstream' or 'Downstream' in inspection direction dropdown - Active: Display manhole names instead of value list");
            SetToolTip(setGeneralSettings_ManholeNamesInInspDir, setGeneralSettings_ManholeNamesInInspDir.Text, txtTip);

            setGeneralSettings_ObsEnableWOMMethodSelection.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ObsEnableWOMMethodSelection", "Enable work order method selection on observation click");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_ObsEnableWOMMethodSelection", "When activated, you can assign a work order method to a specific observation by clicking on its observation code in the 2D graph");
            SetToolTip(setGeneralSettings_ObsEnableWOMMethodSelection, setGeneralSettings_ObsEnableWOMMethodSelection.Text, txtTip);

            setGeneralSettings_graphShowObsGroup.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_graphShowObsGroup", "Show observation group");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_graphShowObsGroup", "Active: the observation group name is shown in the observation code in the 2D graph");
            SetToolTip(setGeneralSettings_graphShowObsGroup, setGeneralSettings_graphShowObsGroup.Text, txtTip);

            setGeneralSettings_PipeStartNodeCenter.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_PipeStartNodeCenter", "Start pipes from manhole center");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_PipeStartNodeCenter", "Not Active: Pipes start from pipe beginning - Active: Pipes start from manhole center");
            SetToolTip(setGeneralSettings_PipeStartNodeCenter, setGeneralSettings_PipeStartNodeCenter.Text, txtTip);

            setGeneralSettings_WorkOrderEditAfterDragDrop.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_WorkOrderEditAfterDragDrop", "Edit work order method after Drag & Drop");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_WorkOrderEditAfterDragDrop", "After drag & drop a new work order method onto pipe graph, edit the newly created job position");
            SetToolTip(setGeneralSettings_WorkOrderEditAfterDragDrop, setGeneralSettings_WorkOrderEditAfterDragDrop.Text, txtTip);

            setGeneralSettings_ReportNumberNamingSec.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ReportNumberNamingSec", "Report number naming for Section");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_ReportNumberNamingSec", "Apply report number naming for Section");
            SetToolTip(setGeneralSettings_ReportNumberNamingSec, setGeneralSettings_ReportNumberNamingSec.Text, txtTip);

            setGeneralSettings_ReportNumberNamingLat.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ReportNumberNamingLat", "Report number naming for Lateral");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_ReportNumberNamingLat", "Apply report number naming for Lateral");
            SetToolTip(setGeneralSettings_ReportNumberNamingLat, setGeneralSettings_ReportNumberNamingLat.Text, txtTip);

            setGeneralSettings_AddCurrDateToProjName.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_AddCurrDateToProjName", "Add current date to the project name");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_AddCurrDateToProjName", "When active, current date (in format ddmmyy) will be added to project name after creating it");
            SetToolTip(setGeneralSettings_AddCurrDateToProjName, setGeneralSettings_AddCurrDateToProjName.Text, txtTip);

            setGeneralSettings_AlwaysUpdateSectionLength.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_AlwaysUpdateSectionLength", "Always update section length");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_AlwaysUpdateSectionLength", "When active, section length will always be adjusted to highest observation distance");
            SetToolTip(setGeneralSettings_AlwaysUpdateSectionLength, setGeneralSettings_AlwaysUpdateSectionLength.Text, txtTip);

            setGeneralSettings_SendToMap3dOnlyVisibleSections.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_SendToMap3dOnlyVisibleSections", "Send to Map/3d only visible sections (Slower for small projects)");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_SendToMap3dOnlyVisibleSections", "Send to Map/3d only data connected to visible sections. This feature is recommended only for large projects..");
            SetToolTip(setGeneralSettings_SendToMap3dOnlyVisibleSections, setGeneralSettings_SendToMap3dOnlyVisibleSections.Text, txtTip);

            // These three get a translated caption but no tooltip.
            setGeneralSettings_HideDistanceEditWarning.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_HideDistanceEditWarning", "Don't show distance change warning");

            setGeneralSettings_DisableAutoFixInspectionDate.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_DisableAutoFixInspectionDate", "Disable auto fix inspection date if video added");

            lblGeneralSettings_AutoPictureDelay.Text = Translation.Txt(CLASS_NAME, "lblGeneralSettings_AutoPictureDelay", "ms. Auto picture delay");

            lblGeneralSettings_GridPageSize.Text = Translation.Txt(CLASS_NAME, "lblGeneralSettings_GridPageSize", "Main grids page size");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_GridPageSize", "Amount of elements shown on page on Section, Lateral and Node lists");
            SetToolTip(setGeneralSettings_GridPageSize, lblGeneralSettings_GridPageSize.Text, txtTip);

            // The dropdown labels reuse the same translation keys as the combo Text lines above,
            // so they show identical text.
            lblGeneralSettings_ReportNumberNamingLat.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ReportNumberNamingLat", "Report number naming for Lateral");
            lblGeneralSettings_ReportNumberNamingSec.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ReportNumberNamingSec", "Report number naming for Section");

            // The label receives its runtime text here, replacing the caption set in
            // InitializeComponent.
            lblGeneralSettings_RoundMeasurementValues.Text = Translation.Txt(CLASS_NAME, "lblGeneralSettings_RoundMeasurementValues", "Decimal places for measurement data");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_RoundMeasurementValues", "Decimal places for measurement data");
            SetToolTip(setGeneralSettings_RoundMeasurementValues, lblGeneralSettings_RoundMeasurementValues.Text, txtTip);

            setGeneralSettings_ShowOnlyCurrentObjectsIn3D.Text = Translation.Txt(CLASS_NAME, "setGeneralSettings_ShowOnlyCurrentObjectsIn3D", "Show only current objects in 3D Application");
            txtTip = Translation.Tip(CLASS_NAME, "setGeneralSettings_ShowOnlyCurrentObjectsIn3D", "When active, 3D application shows only current object. When inactive, all objects are displayed.");
            SetToolTip(setGeneralSettings_ShowOnlyCurrentObjectsIn3D, setGeneralSettings_ShowOnlyCurrentObjectsIn3D.Text, txtTip);
        }

        /// <summary>
        /// Builds the tooltip title from the text of the control's grandparent, a dash and the
        /// caption. For checkboxes placed directly in panel1 the grandparent is this control, but
        /// for the spinners in their own sub-panel it is panel1, so the prefix comes from different
        /// controls. A control without two levels of parents throws NullReferenceException.
        /// </summary>
        private void SetToolTip(Control control, string controlLabel, string toolTipText)
        {
            string label = control.Parent.Parent.Text + " - " + controlLabel;
            UltraToolTipInfo tti = new UltraToolTipInfo(toolTipText, Infragistics.Win.ToolTipImage.Default, label, Infragistics.Win.DefaultableBoolean.True);
            m_ToolTip.SetUltraToolTip(control, tti);
        }

        /// <summary>
        /// Runs only once SetMonitoringFlag has attached it. The user's choice is saved first, then
        /// the box is reset from IsAuth, so it ends up showing what the gateway reports rather than
        /// what was clicked.
        /// </summary>
        private void chkVXMonitoring_CheckedChanged(object sender, EventArgs e)
        {
            if (!_settingsLoaded)
            {
                return;
            }
            TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring.VXMonitoringGateway.SaveDecision(chkVXMonitoring.Checked);
            SetMonitoringFlag();
        }

        private void SetMonitoringFlag()
        {
            // Detaching around the assignment keeps the programmatic Checked change from
            // re-entering the handler and saving again. Removing a delegate that is not attached
            // does nothing, so the pair always leaves exactly one subscription.
            chkVXMonitoring.CheckedChanged -= chkVXMonitoring_CheckedChanged;
            chkVXMonitoring.Checked = TORLATIX.App.ValvaRia.VX.LOGIC.Monitoring.VXMonitoringGateway.IsAuth;
            chkVXMonitoring.CheckedChanged += chkVXMonitoring_CheckedChanged;
        }

        /// <summary>
        /// Any change after loading, on or off, sets the flag. It is not cleared here, so toggling
        /// back to the original value still leaves it true.
        /// </summary>
        private void setGeneralSettings_PipeStartNodeCenter_CheckedChanged(object sender, EventArgs e)
        {
            if (!_settingsLoaded)
            {
                return;
            }

            UpdateActiveFormVisualPipe = true;
        }

        /// <summary>
        /// No _settingsLoaded guard: every toggle immediately reruns the full visibility pass.
        /// </summary>
        private void setGeneralSettings_ShowAllOptions_CheckedChanged(object sender, EventArgs e)
        {
            AdjustSettingsVisibility();
        }
    }
}
