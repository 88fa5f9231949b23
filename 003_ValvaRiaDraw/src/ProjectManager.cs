using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;
using Microsoft.Win32;
using TORLATIX.Core.Models.ValvaRiaDraw;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Extensions;
using ValvaRia.Draw.ViewModel;

namespace ValvaRia.Draw
{
    /// <summary>
    /// Creates, opens and saves drawing projects. A project file (.drw) is a zip archive holding
    /// the project settings, the page background (ProjectStructure.ImageFolder) and the shapes
    /// of the page as XAML (ProjectStructure.GraphicFolder).
    /// </summary>
    public static class ProjectManager
    {
        private const string SettingsEntry = "project.xml";

        private static string BackgroundEntryPrefix => ProjectStructure.ImageFolder + "/" + ProjectStructure.PageBackground;

        private static string ShapesEntry => ProjectStructure.GraphicFolder + "/" + ProjectStructure.PageShapes + ".xml";

        /// <summary>
        /// True when the canvas has unsaved changes, or holds shapes of a project never saved.
        /// </summary>
        public static bool ProjectIsNewOrModified(DrawingCanvas canvas)
        {
            if (canvas == null)
                return false;
            return canvas.IsModified
                || (string.IsNullOrEmpty(ViewModelData.ProjectSettings.ProjectPath) && canvas.Children.Count > 0);
        }

        /// <summary>
        /// Asks whether to save the changes first; Yes saves, and a save that does not happen
        /// counts as Cancel.
        /// </summary>
        public static MessageBoxResult ShowSaveMessageDialog(Grid grid)
        {
            var result = MessageBox.Show(Translations.MessageSaveChanges, Translations.CaptionSaveChanges,
                MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes && !Save(grid, null, false, true))
                return MessageBoxResult.Cancel;
            return result;
        }

        /// <summary>
        /// Saves the project of the grid's canvas to path, or to the project's own path when path
        /// is null. With saveAs, or when there is no path yet, the user picks one if askForPath
        /// allows it. Returns whether the project was saved.
        /// </summary>
        public static bool Save(Grid grid, string path, bool saveAs, bool askForPath)
        {
            var canvas = grid.GetCanvas();
            if (canvas == null)
                return false;

            path = path ?? ViewModelData.ProjectSettings.ProjectPath;
            if (saveAs || string.IsNullOrEmpty(path))
            {
                if (!askForPath)
                    return false;
                var dialog = new SaveFileDialog
                {
                    OverwritePrompt = true,
                    InitialDirectory = ViewModelData.Settings.InitialDirectory,
                    RestoreDirectory = true,
                    DefaultExt = "drw",
                    Filter = Translations.ProjectFileDialogFilter
                };
                if (dialog.ShowDialog() != true)
                    return false;
                path = dialog.FileName;
            }

            canvas.UnselectAll();
            ViewModelData.ProjectSettings.ProjectPath = path;
            ViewModelData.ProjectSettings.Pages = ViewModelData.Pages.ToList();
            var shapes = canvas.Children.Cast<UIElement>().Select(XamlWriter.Save).ToList();
            var background = ViewModelData.RibbonData.CurrentPage?.BackgroundImagePath
                ?? ViewModelData.ProjectSettings.ProjectBackgroundImagePath;
            WriteProjectArchive(path, ViewModelData.ProjectSettings.ProjectSettingsModel, background, shapes);
            canvas.IsModified = false;
            return true;
        }

        /// <summary>
        /// Clears the canvas and background and starts a project with default settings and one
        /// empty page.
        /// </summary>
        public static Task<bool> CreateNewProjectAsync(DrawingCanvas canvas, Image backgroundImage)
        {
            canvas.Children.Clear();
            canvas.ClearHistory();
            backgroundImage.Source = null;

            ViewModelData.ProjectSettings = new ProjectSettings();
            var page = new DrawPageSerializableModel { Name = ProjectStructure.DefaultPageName };
            ViewModelData.Pages.Clear();
            ViewModelData.Pages.Add(page);
            ViewModelData.RibbonData.CurrentPage = page;
            SizeToProject(canvas, backgroundImage);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Opens a .drw archive into the canvas: its settings and pages, its background (unpacked
        /// into a temporary folder) and its shapes.
        /// </summary>
        public static async Task OpenZippedProjectAsync(DrawingCanvas canvas, Image backgroundImage, string path)
        {
            var folder = Path.Combine(Path.GetTempPath(), "ValvaRiaDraw", Guid.NewGuid().ToString("N"));
            var (settings, background, shapes) = await Task.Run(() => ReadProjectArchive(path, folder));

            canvas.Children.Clear();
            foreach (var xaml in shapes)
                canvas.Children.Add((UIElement)XamlReader.Parse(xaml));
            canvas.ClearHistory();

            settings.ProjectPath = path;
            settings.ProjectBackgroundImagePath = background;
            ViewModelData.ProjectSettings = new ProjectSettings(settings);
            ViewModelData.Pages.Clear();
            foreach (var page in settings.Pages)
                ViewModelData.Pages.Add(page);
            if (ViewModelData.Pages.Count == 0)
                ViewModelData.Pages.Add(new DrawPageSerializableModel { Name = ProjectStructure.DefaultPageName });
            ViewModelData.RibbonData.CurrentPage = ViewModelData.Pages[0];
            ViewModelData.RibbonData.CurrentPage.BackgroundImagePath = background;

            backgroundImage.Source = background == null ? null : await LoadImageAsync(background, CancellationToken.None);
            SizeToProject(canvas, backgroundImage);
            ViewModelData.ProjectStatus = true;
        }

        public static Task<BitmapSource> LoadImageAsync(string path, CancellationToken ct)
        {
            return Task.Run(() => (BitmapSource)ImageHandler.LoadBitmap(path), ct);
        }

        /// <summary>
        /// Makes the image the project's background and the project's page size the image's size.
        /// </summary>
        public static void SetBackgroundProperties(string path, int width, int height)
        {
            ViewModelData.ProjectSettings.ProjectBackgroundImagePath = path;
            ViewModelData.ProjectSettings.Width = width;
            ViewModelData.ProjectSettings.Height = height;
        }

        /// <summary>
        /// Shows the new background, stretched over the project's page size.
        /// </summary>
        public static void ChangeBackground(BitmapSource background, Image backgroundImage, DrawingCanvas canvas)
        {
            backgroundImage.Source = background;
            SizeToProject(canvas, backgroundImage);
        }

        private static void SizeToProject(DrawingCanvas canvas, Image backgroundImage)
        {
            canvas.Width = backgroundImage.Width = ViewModelData.ProjectSettings.Width;
            canvas.Height = backgroundImage.Height = ViewModelData.ProjectSettings.Height;
        }

        internal static void WriteProjectArchive(string path, DrawProjectSettings settings, string background, List<string> shapes)
        {
            // Written beside the target first, so a failed save leaves the previous file whole.
            var temporary = path + ".tmp";
            File.Delete(temporary);
            using (var archive = ZipFile.Open(temporary, ZipArchiveMode.Create))
            {
                using (var stream = archive.CreateEntry(SettingsEntry).Open())
                    new XmlSerializer(typeof(DrawProjectSettings)).Serialize(stream, settings);

                using (var stream = archive.CreateEntry(ShapesEntry).Open())
                    new XmlSerializer(typeof(List<string>)).Serialize(stream, shapes);

                if (!string.IsNullOrEmpty(background) && File.Exists(background))
                    archive.CreateEntryFromFile(background, BackgroundEntryPrefix + Path.GetExtension(background));
            }
            File.Move(temporary, path, true);
        }

        internal static (DrawProjectSettings settings, string background, List<string> shapes) ReadProjectArchive(string path, string folder)
        {
            using (var archive = ZipFile.OpenRead(path))
            {
                var settingsEntry = archive.GetEntry(SettingsEntry)
                    ?? throw new InvalidDataException(path + " is not a drawing project.");
                DrawProjectSettings settings;
                using (var stream = settingsEntry.Open())
                    settings = (DrawProjectSettings)new XmlSerializer(typeof(DrawProjectSettings)).Deserialize(stream);

                var shapes = new List<string>();
                var shapesEntry = archive.GetEntry(ShapesEntry);
                if (shapesEntry != null)
                {
                    using (var stream = shapesEntry.Open())
                        shapes = (List<string>)new XmlSerializer(typeof(List<string>)).Deserialize(stream);
                }

                string background = null;
                var backgroundEntry = archive.Entries.FirstOrDefault(e => e.FullName.StartsWith(BackgroundEntryPrefix, StringComparison.Ordinal));
                if (backgroundEntry != null)
                {
                    Directory.CreateDirectory(folder);
                    background = Path.Combine(folder, backgroundEntry.Name);
                    backgroundEntry.ExtractToFile(background, true);
                }
                return (settings, background, shapes);
            }
        }
    }
}
