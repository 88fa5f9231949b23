using System;
using System.Threading.Tasks;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Core.Commands;
using ValvaRia.Draw.Extensions;
using ValvaRia.Draw.Infrastructure.Ribbon;
using System.Threading;

namespace ValvaRia.Draw
{
    /// <summary>
    /// Command to change the Background of the Page to a Image from the Disk
    /// </summary>
    class ChangeImageData : ButtonData
    {
        public ChangeImageData()
        {
            Command = new DelegateCommand<Grid>(ChangeImageAsync);
        }

        /// <summary>
        /// Opens a file Dialog and allows user to pick a file and then replaces the background Image 
        /// and offers the user to resize the Page size based on the new Background Image size
        /// </summary>
        /// <param name="grid">Grid as a parameter </param>
        private async void ChangeImageAsync(Grid grid)
        {
            // Both elements are looked up from the grid; if either is missing, the exception
            // escapes an async void method and is raised on the UI context.
            var imageToChange = grid.GetBackgroundImage();
            var canvas = grid.GetCanvas();
            if(imageToChange == null || canvas == null)
            {
                throw new Exception("Working elements cannot be null!");
            }
            await ChangeBackgroundAsync(imageToChange, canvas);
        }

        private async Task ChangeBackgroundAsync(Image imageToChange, DrawingCanvas canvas)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = ViewModelData.Settings.InitialDirectory;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == true)
            {
                // Loading happens before any prompt, so the size comparison below uses the new
                // image's real dimensions.
                BitmapSource backgroundImage = await ProjectManager.LoadImageAsync(dlg.FileName, CancellationToken.None);

                // Compares against the canvas size truncated to int; the user is asked to resize
                // only when the sizes differ.
                if (canvas.Height != (int)backgroundImage.Height || canvas.Width != (int)backgroundImage.Width)
                {
                    if (MessageBox.Show(Translations.MessageWorkspaceResize,
                            Translations.CaptionWorkspaceResize, MessageBoxButton.YesNo,
                            MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        ProjectManager.SetBackgroundProperties(dlg.FileName, (int)backgroundImage.Width, (int)backgroundImage.Height);
                    }
                }

                // The background is swapped whether or not the resize was accepted; it is then
                // recorded so it can be undone.
                ProjectManager.ChangeBackground(backgroundImage, imageToChange, canvas);
                canvas.AddCommandToHistory(new CommandChangeBackground(imageToChange, ViewModelData.RibbonData.CurrentPage));
            }
        }
    }
}
