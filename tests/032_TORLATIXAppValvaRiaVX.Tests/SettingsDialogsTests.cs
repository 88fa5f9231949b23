/*
 * Drives the feature-toggle settings page and the distance dialog as real WinForms controls.
 * WithSettings runs each body on its own STA thread and points the global program configuration at
 * a new ini file for that run. The previous configuration is restored afterwards and any failure
 * is rethrown on the test thread. Controls are found by their designer names, so renaming a
 * control breaks these tests.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.DIALOGS.Settings;
using TORLATIX.ValvaRia.Database;
using Xunit;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>The settings page and the distance dialog on their own settings file.</summary>
    public class SettingsDialogsTests
    {
        /// <summary>Runs body on an STA thread with a fresh program settings file.</summary>
        private static void WithSettings(Action<ProgramConfig> body)
        {
            // An exception on the worker thread would not reach xUnit. It is kept here and
            // rethrown, wrapped, after the join.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                ProgramConfig previous = TORLATIXCommon.Application.Configuration;
                var config = new ProgramConfig(Path.Combine(ProgramRun.NewFolder(), "ValvaRia.ini"));
                TORLATIXCommon.Application.Configuration = config;
                // The invariant culture makes "1.23456" read with a dot as the decimal separator
                // on any machine.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                try { body(config); }
                catch (Exception ex) { failure = ex; }
                finally { TORLATIXCommon.Application.Configuration = previous; }
            });
            // WinForms controls need an STA thread, and the apartment state must be set before
            // Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The one-minute limit makes a hung dialog fail the test instead of blocking the run.
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)));
            if (failure != null) throw new Exception("UI thread failed", failure);
        }

        [Fact]
        public void FeatureTogglesPageSavesTheToggleAndAFreshPageLoadsIt()
        {
            WithSettings(config =>
            {
                var page = new FeatureTogglesSettingsControl();
                page.LoadSettings();
                // Controls["..."] searches only the page's direct children.
                var box = (CheckBox)page.Controls["cbxAllowFolderSelectingInImport"];
                Assert.False(box.Checked);
                box.Checked = true;
                page.SaveSettings();
                // Saving and then building a new ProgramConfig over the same file shows that the
                // toggle survives on disk, not only in memory.
                config.Save();

                TORLATIXCommon.Application.Configuration = new ProgramConfig(config.FileName);
                var again = new FeatureTogglesSettingsControl();
                again.LoadSettings();
                Assert.True(((CheckBox)again.Controls["cbxAllowFolderSelectingInImport"]).Checked);
            });
        }

        /// <summary>
        /// With no setting, 1.23456 becomes 1.235 (three decimals). With one decimal, 1.25 becomes
        /// 1.2. The text "abc" leaves Distance null and DialogResult None, so the dialog stays
        /// open.
        /// </summary>
        [Theory]
        [InlineData("1.23456", null, "1.235")]
        [InlineData("1.25", 1, "1.2")]
        [InlineData("abc", null, null)]
        public void DistanceDialogOkRoundsToTheConfiguredDecimalsAndKeepsBadTextOpen(string text, int? decimals, string expected)
        {
            WithSettings(config =>
            {
                if (decimals.HasValue)
                    config.SetSetting("GeneralSettings_RoundMeasurementValues", ConfigControl.Scalar, decimals.Value);
                using (var dialog = new DistanceDialog(0m))
                {
                    // Button.PerformClick does nothing unless the button can be selected, so the
                    // dialog has to be shown first.
                    dialog.Show();
                    // Controls.Find with true searches nested containers as well.
                    dialog.Controls.Find("txtBoxDistance", true)[0].Text = text;
                    ((Button)dialog.Controls.Find("btnOk", true)[0]).PerformClick();
                    Assert.Equal(expected == null ? (decimal?)null : decimal.Parse(expected, CultureInfo.InvariantCulture), dialog.Distance);
                    Assert.Equal(expected == null ? DialogResult.None : DialogResult.OK, dialog.DialogResult);
                }
            });
        }
    }
}
