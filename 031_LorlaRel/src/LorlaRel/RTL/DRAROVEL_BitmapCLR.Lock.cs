/*
 * Copies a GDI+ bitmap's pixels into an int array, one ARGB value per pixel, with red and blue
 * swapped and rows reversed when the caller's format or line order differs from the platform's.
 * The bitmap is always locked as 32-bit ARGB, so GDI+ converts other pixel formats. For a writable
 * lock, the lock data, format, order and array are kept in fields so that a later UnlockPixels can
 * write them back.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using LorlaRel.NDK;

namespace LorlaRel.RTL
{
    public partial class DRAROVEL_BitmapCLR
    {
        /// <summary>
        /// Lock bitmap pixels: fills _pixels (width * height values, 0xAARRGGBB unless the format
        /// asks for swapped channels) in the requested line order. A writable lock keeps the
        /// bitmap locked so UnlockPixels writes the array back.
        /// </summary>
        public override void LockPixels(ref int[] _pixels, bool _writable, DRAROVEL_BitmapFormat _format, DRAROVEL_BitmapLinesOrder _order)
        {
            var width = m_bitmap.Width;
            var height = m_bitmap.Height;
            // The array is grown to width * height if it is null or short; a longer array is kept,
            // and its extra entries are left untouched.
            if (_pixels == null || _pixels.Length < width * height)
                Array.Resize(ref _pixels, width * height);

            m_format = _format;
            m_order = _order;
            m_pixels = _pixels;

            // The bitmap is locked as 32-bit ARGB whatever its stored format, so every pixel in
            // the buffer takes four bytes.
            var data = m_bitmap.LockBits(new Rectangle(0, 0, width, height),
                                         _writable ? ImageLockMode.ReadWrite : ImageLockMode.ReadOnly,
                                         PixelFormat.Format32bppArgb);
            // Same channel and line mapping as UnlockPixels uses to write back.
            var swap_channels = (_format != DRAROVEL_BitmapFormat.Native) &&
                                (_format != DRAROVEL_Bitmap.NativeFormat());
            var flip_lines = (_order != DRAROVEL_BitmapLinesOrder.Native) &&
                             (_order != DRAROVEL_Bitmap.NativeLineOrder());
            // The whole locked area is copied into a managed buffer first, so the loop below reads
            // bytes from managed memory.
            var size = Math.Abs(data.Stride) * height;
            var buffer = new byte[size];
            Marshal.Copy(data.Scan0, buffer, 0, size);

            // When the lines are flipped, reading starts at the bottom row and moves up, so the
            // first output row is the bitmap's last line.
            var line = flip_lines ? height - 1 : 0;
            var pixel = 0;
            for (int row = 0; row < height; row++)
            {
                var line_offset = line * data.Stride;
                for (int col = 0; col < width; col++)
                {
                    var offset = line_offset + col * 4;
                    // Each 32bppArgb pixel is stored in memory as B, G, R, A. Without a swap, byte
                    // 2 becomes red and byte 0 becomes blue; with a swap, the two change places.
                    int r = swap_channels ? buffer[offset + 0] : buffer[offset + 2];
                    int b = swap_channels ? buffer[offset + 2] : buffer[offset + 0];
                    _pixels[pixel++] = (buffer[offset + 3] << 24) | (r << 16) | (buffer[offset + 1] << 8) | b;
                }
                line += flip_lines ? -1 : 1;
            }

            // A read-only lock is released at once. A writable one stays open until UnlockPixels.
            if (_writable)
            {
                m_data = data;
                m_locked = true;
            }
            else
            {
                m_bitmap.UnlockBits(data);
                m_locked = false;
            }
        }
    }
}
