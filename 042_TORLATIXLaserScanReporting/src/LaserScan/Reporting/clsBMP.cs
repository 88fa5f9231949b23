using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace LaserScan.Reporting
{
    /// <summary>
    /// An 8-bit grey-scale image kept in a scratch file instead of memory, for side scans of long
    /// pipes (hundreds of thousands of rows). Rows are written and read one at a time; parts of the
    /// image come out as indexed bitmaps. Disposing deletes the scratch file.
    /// </summary>
    public class clsBMP : IDisposable
    {
        private readonly FileStream _file;

        public clsBMP(string directory, int width, int height)
        {
            if (width <= 0) throw new ArgumentOutOfRangeException(nameof(width));
            if (height <= 0) throw new ArgumentOutOfRangeException(nameof(height));
            Directory.CreateDirectory(directory);
            Width = width;
            Height = height;
            FilePath = Path.Combine(directory, "sidescan_" + Guid.NewGuid().ToString("N") + ".raw");
            _file = new FileStream(FilePath, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None, 1 << 16, FileOptions.DeleteOnClose);
            _file.SetLength((long)width * height);
        }

        public int Width { get; }
        public int Height { get; }
        public string FilePath { get; }

        public void SetRow(int y, byte[] pixels)
        {
            if (pixels == null || pixels.Length != Width) throw new ArgumentException("A row holds exactly Width pixels.", nameof(pixels));
            _file.Position = (long)y * Width;
            _file.Write(pixels, 0, Width);
        }

        public byte[] GetRow(int y)
        {
            var row = new byte[Width];
            _file.Position = (long)y * Width;
            int read = 0;
            while (read < Width)
            {
                int n = _file.Read(row, read, Width - read);
                if (n == 0) break;
                read += n;
            }
            return row;
        }

        /// <summary>
        /// Rows firstRow..firstRow+rowCount-1 as an 8-bit indexed grey-scale bitmap, turned so the
        /// rows run from left to right (row i becomes column i, pixel j of a row becomes line j).
        /// </summary>
        public Bitmap ToRotatedBitmap(int firstRow, int rowCount)
        {
            var bmp = new Bitmap(rowCount, Width, PixelFormat.Format8bppIndexed);
            var palette = bmp.Palette;
            for (int i = 0; i < 256; i++) palette.Entries[i] = Color.FromArgb(i, i, i);
            bmp.Palette = palette;

            var data = bmp.LockBits(new Rectangle(0, 0, rowCount, Width), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            try
            {
                var buffer = new byte[data.Stride * Width];
                for (int x = 0; x < rowCount; x++)
                {
                    var row = GetRow(firstRow + x);
                    for (int y = 0; y < Width; y++) buffer[y * data.Stride + x] = row[y];
                }
                Marshal.Copy(buffer, 0, data.Scan0, buffer.Length);
            }
            finally
            {
                bmp.UnlockBits(data);
            }
            return bmp;
        }

        public void Dispose() => _file.Dispose();
    }
}
