using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ValvaRia.Draw.Core
{
    /// <summary>
    /// Loads page images and makes their thumbnails.
    /// </summary>
    public static class ImageHandler
    {
        /// <summary>
        /// Loads the whole file at once, so the file is not kept open, and freezes the result so
        /// it can be handed between threads.
        /// </summary>
        public static BitmapImage LoadBitmap(string path)
        {
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.UriSource = new Uri(Path.GetFullPath(path));
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }

        /// <summary>
        /// Scales the image to fit width x height, keeping its aspect ratio, and returns it as PNG.
        /// </summary>
        public static byte[] GetThumbnail(string path, double width, double height)
        {
            BitmapSource source = LoadBitmap(path);
            double scale = Math.Min(width / source.PixelWidth, height / source.PixelHeight);
            var thumbnail = new TransformedBitmap(source, new ScaleTransform(scale, scale));

            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(thumbnail));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                return stream.ToArray();
            }
        }
    }
}
