/*
 * Reads and writes the general settings page by walking the whole control tree for controls whose
 * name starts with the setting prefix, and mapping each control to a configuration key.
 * LoadSettings fills check boxes, numeric boxes and text boxes from the program configuration and
 * then calls AfterSettingsLoaded. SaveSettings writes those kinds of control, plus combo boxes
 * that have a selected value, and saves the configuration once at the end.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Settings
{
    /// <summary>
    /// The page's stored values: each control named "set" + key keeps the program setting of that key
    /// (the US validation boxes keep the keys AfterSettingsLoaded reads).
    /// </summary>
    public partial class GeneralSettingsControl : ISettingsControl
    {
        private const string SettingPrefix = "set";

        /// <summary>
        /// These names would otherwise give keys beginning with "GeneralSettings_"; the map gives
        /// the shorter keys instead.
        /// </summary>
        private static readonly Dictionary<string, string> KeysByControl = new Dictionary<string, string>
        {
            { "setGeneralSettings_ActivatePacpUSValidation", "ActivatePacpUSValidation" },
            { "setGeneralSettings_ActivateLacpUSValidation", "ActivateLacpUSValidation" },
            { "setGeneralSettings_ActivateMacpUSValidation", "ActivateMacpUSValidation" },
        };

        public string Caption => Translation.Txt(CLASS_NAME, "TxtGeneralCaption", "General");

        string ISettingsControl.Name => Name;

        public void LoadSettings()
        {
            ProgramConfig configuration = TORLATIXCommon.Application.Configuration;
            foreach (Control control in SettingControls(this))
            {
                string key = SettingKey(control);
                switch (control)
                {
                    case CheckBox box:
                        // The control's current value is the default, so a missing setting leaves
                        // the control as it is.
                        box.Checked = configuration.GetFirstSettingBool(key, box.Checked);
                        break;
                    case NumericUpDown number:
                        // The stored number is clamped into the control's range, since setting
                        // Value outside Minimum..Maximum throws; for example, a stored 500 with
                        // Maximum 100 shows 100.
                        number.Value = System.Math.Max(number.Minimum, System.Math.Min(number.Maximum, configuration.GetFirstSettingInt(key, (int)number.Value)));
                        break;
                    case TextBox text:
                        text.Text = configuration.GetFirstSettingString(key, text.Text);
                        break;
                }
            }

            // Called after every control holds its stored value, so what it reads is already
            // loaded.
            AfterSettingsLoaded();
        }

        public void SaveSettings()
        {
            ProgramConfig configuration = TORLATIXCommon.Application.Configuration;
            foreach (Control control in SettingControls(this))
            {
                string key = SettingKey(control);
                switch (control)
                {
                    case CheckBox box:
                        configuration.SetSetting(key, ConfigControl.CheckBox, box.Checked);
                        break;
                    case NumericUpDown number:
                        configuration.SetSetting(key, ConfigControl.Scalar, (int)number.Value);
                        break;
                    case TextBox text:
                        configuration.SetSetting(key, ConfigControl.Scalar, text.Text);
                        break;
                    // A combo box with no selection is not written, so its stored setting keeps
                    // its old value.
                    case ComboBox combo when combo.SelectedValue != null:
                        configuration.SetSetting(key, ConfigControl.Scalar, combo.SelectedValue.ToString());
                        break;
                }
            }

            // Saved once, after every control's value has been set.
            configuration.Save();
        }

        /// <summary>
        /// A mapped name gives its mapped key; any other name drops the prefix, so "setFoo" gives
        /// "Foo".
        /// </summary>
        private static string SettingKey(Control control) =>
            KeysByControl.TryGetValue(control.Name, out string key) ? key : control.Name.Substring(SettingPrefix.Length);

        /// <summary>
        /// Recursive: a matching control is taken and its children are searched too. The name must
        /// be longer than "set", so no control gives an empty key.
        /// </summary>
        private static IEnumerable<Control> SettingControls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(child =>
                (child.Name.StartsWith(SettingPrefix) && child.Name.Length > SettingPrefix.Length ? new[] { child } : new Control[0]).Concat(SettingControls(child)));
    }
}
