using System.Collections.ObjectModel;
using TORLATIX.Core.Models.ValvaRiaDraw;
using ValvaRia.Draw.ViewModel;

namespace ValvaRia.Draw
{
    /// <summary>
    /// State shared by the ribbon commands and views: the program settings (loaded from
    /// Settings.xml, defaults when there is none), the open project and its pages.
    /// </summary>
    public static class ViewModelData
    {
        public static ApplicationSettings Settings { get; set; } = SettingsManager.LoadSettings() ?? new ApplicationSettings();

        public static ProjectSettings ProjectSettings { get; set; } = new ProjectSettings();

        public static ObservableCollection<DrawPageSerializableModel> Pages { get; } = new ObservableCollection<DrawPageSerializableModel>();

        public static RibbonData RibbonData { get; } = new RibbonData();

        /// <summary>
        /// Whether a project is open: set by creating or opening one.
        /// </summary>
        public static bool ProjectStatus { get; set; }
    }
}
