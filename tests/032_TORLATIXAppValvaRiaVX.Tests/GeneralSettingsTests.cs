/*
 * Round-trips two general settings through a temporary ini file. The rounding value is set to 2
 * and the PACP US validation box is cleared, then both are saved. A new ProgramConfig on the same
 * file and a new settings page must read the values back. The work runs on an STA thread, because
 * WinForms controls need one, and any failure is carried back to the test thread.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.DIALOGS.Settings;
using TORLATIX.ValvaRia.Database;
using Xunit;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.Tests
{
    /// <summary>The general settings page (MAIN_SETTINGS): its values go to the program settings and come back.</summary>
    public class GeneralSettingsTests
    {
        [Fact]
        public void SavedRoundingAndValidationBoxAreReadByTheProgramAndAFreshPage()
        {
            // A licence is set on the application environment only if none is initialized yet, so
            // repeated runs in one process reuse it.
            if (!TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.IsLicenseInitialized)
            {
                var license = new TORLATIX.ValvaRia.TORLATIXLicense(TORLATIXCommon.Application.Version);
                license.Connect(TORLATIX.Net.Net.VXKeyId);
                TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense = license;
            }

            // Assertion failures inside the worker thread are caught into this variable and
            // rethrown after Join, so they fail this test instead of being lost.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                // Restored in the finally block so that other tests keep the configuration they
                // had.
                ProgramConfig previous = TORLATIXCommon.Application.Configuration;
                string file = Path.Combine(ProgramRun.NewFolder(), "ValvaRia.ini");
                TORLATIXCommon.Application.Configuration = new ProgramConfig(file);
                // Invariant culture, so the numbers are formatted and parsed the same way on any
                // machine.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                try
                {
                    using (var page = new GeneralSettingsControl())
                    {
                        page.LoadSettings();
                        ((NumericUpDown)page.Controls.Find("setGeneralSettings_RoundMeasurementValues", true)[0]).Value = 2;
                        var pacp = (CheckBox)page.Controls.Find("setGeneralSettings_ActivatePacpUSValidation", true)[0];
                        // On a fresh ini file the validation box starts checked; clearing it makes
                        // the saved false value visible.
                        Assert.True(pacp.Checked);
                        pacp.Checked = false;
                        page.SaveSettings();
                    }

                    var stored = new ProgramConfig(file);
                    TORLATIXCommon.Application.Configuration = stored;
                    // The fallback 3 differs from the saved 2, so reading 2 shows the value came
                    // from the file.
                    Assert.Equal(2, stored.GetFirstSettingInt("GeneralSettings_RoundMeasurementValues", 3));
                    Assert.False(stored.GetFirstSettingBool("ActivatePacpUSValidation", true));
                    using (var again = new GeneralSettingsControl())
                    {
                        again.LoadSettings();
                        Assert.Equal(2m, ((NumericUpDown)again.Controls.Find("setGeneralSettings_RoundMeasurementValues", true)[0]).Value);
                        Assert.False(((CheckBox)again.Controls.Find("setGeneralSettings_ActivatePacpUSValidation", true)[0]).Checked);
                    }
                }
                catch (Exception ex) { failure = ex; }
                finally { TORLATIXCommon.Application.Configuration = previous; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // A one-minute limit; if the thread hangs, Join returns false and the assertion fails.
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)));
            if (failure != null) throw new Exception("UI thread failed", failure);
        }
    }
}
