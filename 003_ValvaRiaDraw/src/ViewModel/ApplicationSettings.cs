using System;

namespace ValvaRia.Draw.ViewModel
{
    /// <summary>
    /// Settings of the program itself, saved by SettingsManager as Config/Settings.xml.
    /// </summary>
    [Serializable]
    public class ApplicationSettings
    {
        /// <summary>
        /// Folder the file dialogs open in.
        /// </summary>
        public string InitialDirectory { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
    }
}
