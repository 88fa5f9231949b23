/*
 * Settings page with one checkbox for folder selection during import. The constructor builds the
 * checkbox, then replaces its designer text with a translated one. LoadSettings fills the checkbox
 * from the application configuration setting GeneralSettings_AllowFolderSelectingInImport, and
 * SaveSettings writes the checked state back under that same key, so both methods must keep
 * identical key strings.
 */
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Settings
{
    public partial class FeatureTogglesSettingsControl : UserControl, ISettingsControl
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.FeatureTogglesSettingsControl";

        public FeatureTogglesSettingsControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the checkbox it relabels is created there.
            InitializeLanguage();
        }

        private void InitializeLanguage()
        {
            cbxAllowFolderSelectingInImport.Text = Translation.Txt(CLASS_NAME, "TxtAllowFolderSelectingInImport", "Allow folder selecting in import");
        }

        public string Caption => Translation.Txt(CLASS_NAME, "TxtCaption", "Feature Toggles");

        string ISettingsControl.Name => Name;

        public void SaveSettings()
        {
            ((BaseConfig)TORLATIXCommon.Application.Configuration).SetSetting("GeneralSettings_AllowFolderSelectingInImport", ConfigControl.CheckBox, cbxAllowFolderSelectingInImport.Checked);
        }

        public void LoadSettings()
        {
            // False is passed as the fallback value for this setting.
            cbxAllowFolderSelectingInImport.Checked = ((BaseConfig)TORLATIXCommon.Application.Configuration).GetFirstSettingBool("GeneralSettings_AllowFolderSelectingInImport", false);
        }
    }
}
