/*
 * Saves and loads ApplicationSettings through SettingsManager, whose file lies under the temporary
 * root that TestRoot sets before any test runs.
 */
using System.IO;
using ValvaRia.Draw.ViewModel;
using Xunit;

namespace ValvaRia.Draw.Tests
{
    public class SettingsManagerTests
    {
        [Fact]
        public void SavedSettingsLoadBackFromConfigFolder()
        {
            SettingsManager.SaveSettings(new ApplicationSettings { InitialDirectory = "/data/drawings" });

            Assert.Equal(Path.Combine(TestRoot.Folder, "ValvaRiaDraw", "Config", "Settings.xml"), SettingsManager.SettingsFileName);
            Assert.Equal("/data/drawings", SettingsManager.LoadSettings().InitialDirectory);
        }

        [Fact]
        public void UnreadableSettingsFileLoadsAsNull()
        {
            // This overwrites the same settings file with text that is not XML, and LoadSettings
            // then returns null instead of throwing.
            File.WriteAllText(SettingsManager.SettingsFileName, "not xml");

            Assert.Null(SettingsManager.LoadSettings());
        }
    }
}
