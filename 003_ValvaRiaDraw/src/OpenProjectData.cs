using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Extensions;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw
{
    /// <summary>
    /// Application menu command that opens a saved .drw project into the current canvas.
    /// </summary>
    class OpenProjectData : ApplicationMenuItemData
    {
        /// <summary>
        /// Construction used for the base class which inherits from ButtonDataBase so that we can have a 
        /// specific command to execute this code specifically
        /// </summary>
        public OpenProjectData()
        {
            Command = new DelegateCommand<Grid>(OpenProjectAsync);
        }

        private async void OpenProjectAsync(Grid grid)
        {
            var backgroundImage = grid.GetBackgroundImage();
            var canvas = grid.GetCanvas();
            if (backgroundImage == null || canvas == null)
            {
                throw new Exception("Working elements cannot be null!");
            }

            // Open Save dialog if needed
            if (ProjectManager.ProjectIsNewOrModified(grid.GetCanvas()))
            {
                if (ProjectManager.ShowSaveMessageDialog(grid) == MessageBoxResult.Cancel) return;
            }

            // Open FileDialog
            var path = FileOpenDialog();
            // An empty path means the dialog was dismissed, so nothing is loaded.
            if (string.IsNullOrWhiteSpace(path)) return;

            // Open Project from FileDialog
            await ProjectManager.OpenZippedProjectAsync(canvas, backgroundImage, path);
        }

        /// <summary>
        /// Opens a file dialog to open a file and stores the filename in a string, then calls the appropriate method
        /// </summary>
        private static string FileOpenDialog()
        {
            var pathToLoadFrom = string.Empty;
            OpenFileDialog dlg = new OpenFileDialog
            {
                Filter = "drw files (*.drw)|*.drw",
                DefaultExt = "drw",
                InitialDirectory = ViewModelData.Settings.InitialDirectory,
                RestoreDirectory = true
            };

            if (dlg.ShowDialog() == true)
            {
                pathToLoadFrom = dlg.FileName;
            }

            return pathToLoadFrom;
        }
    }
}
