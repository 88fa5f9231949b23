using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TORLATIX.Core.Logs;
using Microsoft.Win32;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Extensions;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw
{
    class SaveImageData : ButtonData
    {
        private static ILogger _logger = Logger.Get<SaveImageData>(VXComponent.ValvaRiaDraw);
        
        // Scale constants
        private const double DefaultScale = 1.0; // Export at logical resolution
        /// <summary>
        /// Caps the export at four times the logical size to keep the bitmap memory bounded.
        /// </summary>
        private const double MaxScale = 4.0;     // Cap to prevent extremely large files
        
        public SaveImageData()
        {
            Command = new DelegateCommand<Grid>(Save);
        }

        private static void Save(Grid canvas)
        {
            var drawSurface = canvas.GetCanvas();

            // Clears the selection first so that selection adorners are not rendered into the
            // exported image.
            drawSurface.UnselectAll();

            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                OverwritePrompt = true,
                InitialDirectory = ViewModelData.Settings.InitialDirectory,
                RestoreDirectory = true,
                Filter = Translations.ImageSaveFileDialogFilter
            };

            if (saveFileDialog.ShowDialog() != true) return;

            // The dialog path is absolute, so it can be turned into a Uri without a base.
            ExportToImageFile(new Uri(saveFileDialog.FileName), canvas);
        }

        public static void ExportToImageFile(Uri path, Grid surface)
        {
            if (path == null || surface == null)
                return;

            var extension = System.IO.Path.GetExtension(path.LocalPath);
            var host = surface.GetCanvas();
            var backgroundImage = surface.GetBackgroundImage();

            if (host == null)
            {
                throw new Exception("Working elements cannot be null!");
            }

            // Calculate optimal scale based on background image resolution
            double scale = ComputeOptimalScale(surface);

            // Store original state
            var originalBackground = surface.Background;
            // The transform and size are saved so the finally block can restore the on-screen view
            // even when the export throws.
            var originalTransform = surface.LayoutTransform;
            var originalWidth = surface.Width;
            var originalHeight = surface.Height;

            try
            {
                // Preparing to export
                if (IsFormatWithTransparent(extension))
                {
                    surface.Background = Brushes.Transparent;
                }
                else
                {
                    surface.Background = Brushes.White;
                }

                // Without this, the Viewbox zoom would be baked into the render and the page would
                // be cropped or shrunk.
                surface.LayoutTransform = null; // Remove any scaling from ViewBox

                // Calculate size for high-resolution render
                int renderWidth = (int)(host.ActualWidth * scale);
                int renderHeight = (int)(host.ActualHeight * scale);

                Size size = new Size(host.ActualWidth, host.ActualHeight);
                surface.Width = size.Width;
                surface.Height = size.Height;

                // Remeasure and rearrange the surface
                surface.Measure(size);
                // A forced layout pass at the logical size is needed because the transform and
                // size changes are not yet applied when Render runs.
                surface.Arrange(new Rect(size));

                // Use a scaled DPI to get higher resolution output
                // Base DPI is 96, multiply by scale to get more pixels
                double dpiScale = 96 * scale;
                RenderTargetBitmap renderBitmap = new RenderTargetBitmap(
                    renderWidth, renderHeight,
                    dpiScale, dpiScale,
                    PixelFormats.Pbgra32);

                renderBitmap.Render(surface);

                using (var outStream = new FileStream(path.LocalPath, FileMode.Create))
                {
                    BitmapEncoder encoder = GetEncoderForExtension(extension);
                    encoder.Frames.Add(BitmapFrame.Create(renderBitmap));
                    encoder.Save(outStream);
                }

                // After saving, update the page's thumbnail
                RefreshThumbnailAfterSave(path.LocalPath);
            }
            finally
            {
                // Restore original state
                surface.LayoutTransform = originalTransform;
                surface.Width = originalWidth;
                surface.Height = originalHeight;
                surface.Background = originalBackground;
            }
        }
        /// <summary>
        /// Refreshes the thumbnail for the page that was just saved
        /// </summary>
        private static void RefreshThumbnailAfterSave(string imagePath)
        {
            // Get the page name from the filename (should match page name)
            string pageNameFromPath = System.IO.Path.GetFileNameWithoutExtension(imagePath);

            // Find the page that was just saved
            var savedPage = ViewModelData.Pages.FirstOrDefault(p => p.Name == pageNameFromPath);
            if (savedPage != null && File.Exists(imagePath))
            {
                // Regenerate the thumbnail from the saved file
                try
                {
                    savedPage.Thumbnail = ImageHandler.GetThumbnail(imagePath,
                        ViewModelData.RibbonData.PagesListWidth,
                        ViewModelData.RibbonData.ThumbnailHeight);
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex, "Failed to refresh thumbnail for " + imagePath + ": " + ex.Message); 
                }
            }
        }

        /// <summary>
        /// Computes an optimal scale factor based on background image resolution.
        /// Exports at the background image's native resolution for maximum fidelity.
        /// </summary>
        private static double ComputeOptimalScale(Grid grid)
        {
            // Only a BitmapImage background sets the scale; any other source, or none, exports at
            // scale 1.
            var backgroundImage = grid.GetBackgroundImage();
            if (backgroundImage?.Source == null)
                return DefaultScale;

            var bitmap = backgroundImage.Source as BitmapImage;
            if (bitmap == null)
                return DefaultScale;

            // Calculate scale based on background image resolution vs canvas size
            var canvas = grid.GetCanvas();
            // Example: a 3200 px wide image on an 800 wide canvas gives a ratio of 4. A canvas
            // with zero size gives infinity, which the clamp limits to MaxScale.
            double widthRatio = bitmap.Width / canvas.ActualWidth;
            double heightRatio = bitmap.Height / canvas.ActualHeight;

            // Use the larger ratio to ensure high quality, but cap it
            double scale = Math.Max(widthRatio, heightRatio);

            // Clamp to reasonable bounds
            return Math.Max(Math.Min(scale, MaxScale), DefaultScale);
        }

        /// <summary>
        /// Checks if the file type supports transparency
        /// </summary>
        private static bool IsFormatWithTransparent(string extension)
        {
            // Only PNG keeps the transparent background; other formats are given white.
            string ext = extension.ToLower();
            switch (ext)
            {
                case ".png":
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Returns the encoder out of the chosen extension value
        /// </summary>
        /// <param name="extension">.png, .jpg, .bmp</param>
        private static BitmapEncoder GetEncoderForExtension(string extension)
        {
            string ext = extension.ToLower();
            switch (ext)
            {
                case ".png":
                    return new PngBitmapEncoder();
                case ".jpg":
                    return new JpegBitmapEncoder();
                // Any extension other than .png or .jpg, including .jpeg, is written as BMP.
                default:
                    return new BmpBitmapEncoder();
            }
        }
    }
}
