/*
 * Keeps a transparent 32-bit ARGB bitmap the size of the video frame and draws onto it. Text goes
 * on a character grid measured from the font's "W" glyph, and GDI objects draw, remove, move or
 * update themselves through the shared Graphics. Every public change takes _lock, and most of them
 * raise OverlayChanged when AutoUpdate is on. RenderOnFrame blends the bitmap into a raw frame of
 * 4 bytes per pixel while Enabled is set. A frame of a different size triggers Resize first, which
 * replaces the bitmap and so drops everything drawn on it. GetOverlayBgraData copies out the raw
 * pixels, and Dispose releases the graphics, bitmap and font.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ValvaRia.VideoOverlay
{
    public class OverlayRenderer : IDisposable
    {
        private Bitmap _overlayBitmap;
        private Graphics _overlayGraphics;
        private int _width;
        private int _height;
        private int _cols;
        private int _rows;
        private float _colSpacing;
        private float _rowSpacing;
        private Font _font;
        private Color _defaultTextColor = Color.White;
        private Color _defaultBackColor = Color.Transparent;
        /// <summary>
        /// Guards the bitmap, its Graphics, the size and the grid spacing across the drawing
        /// methods and RenderOnFrame.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// Used as the alpha of text background blocks: 128 gives a half-transparent block.
        /// </summary>
        private int _textBackIntensity = 128; // alpha for text background (0-255)
        /// <summary>
        /// Starts false, so RenderOnFrame leaves frames untouched until Enabled is set.
        /// </summary>
        private bool _enabled;
        private bool _autoUpdate = true;

        // Default dimensions
        private const int DEFAULT_WIDTH = 720;
        private const int DEFAULT_HEIGHT = 576;

        public event EventHandler OverlayChanged;

        public int Cols => _cols;
        public int Rows => _rows;

        public float ColToPixel => _colSpacing;
        public float RowToPixel => _rowSpacing;

        public Color TransparentColor => Color.Transparent;

        public bool AutoUpdate
        {
            get => _autoUpdate;
            set => _autoUpdate = value;
        }

        public bool Enabled
        {
            get => _enabled;
            set => _enabled = value;
        }

        /// <summary>
        /// Clamped into the alpha range, e.g. 300 becomes 255 and -5 becomes 0.
        /// </summary>
        public int TextBackIntensity
        {
            get => _textBackIntensity;
            set => _textBackIntensity = Math.Max(0, Math.Min(255, value));
        }

        public Size OverlaySize => new Size(_width, _height);

        public OverlayRenderer() : this(DEFAULT_WIDTH, DEFAULT_HEIGHT)
        {
        }

        /// <summary>
        /// The grid is computed before the bitmap is created, since both depend on the width and
        /// height set here.
        /// </summary>
        public OverlayRenderer(int width, int height, string fontFamily = "Courier New", float fontSize = 16f)
        {
            _width = width;
            _height = height;
            _font = new Font(fontFamily, fontSize, FontStyle.Bold);

            RecalculateGrid();
            CreateBitmap();
        }

        /// <summary>
        /// Measures "W" on a throwaway 1x1 bitmap to get one cell's size. If it measured 13 by 24
        /// on 720 by 576, the grid would be (int)(720 / 13) = 55 columns and 24 rows. A zero
        /// measure falls back to 40 columns and 15 rows.
        /// </summary>
        private void RecalculateGrid()
        {
            using (Bitmap tempBitmap = new Bitmap(1, 1))
            using (Graphics tempGraphics = Graphics.FromImage(tempBitmap))
            {
                SizeF charSize = tempGraphics.MeasureString("W", _font);
                _colSpacing = charSize.Width;
                _rowSpacing = charSize.Height;
            }

            _cols = _colSpacing > 0 ? (int)(_width / _colSpacing) : 40;
            _rows = _rowSpacing > 0 ? (int)(_height / _rowSpacing) : 15;
        }

        /// <summary>
        /// Disposes the old bitmap and Graphics before replacing them; the new bitmap starts fully
        /// transparent.
        /// </summary>
        private void CreateBitmap()
        {
            _overlayBitmap?.Dispose();
            _overlayGraphics?.Dispose();

            _overlayBitmap = new Bitmap(_width, _height, PixelFormat.Format32bppArgb);
            _overlayGraphics = Graphics.FromImage(_overlayBitmap);
            _overlayGraphics.Clear(Color.Transparent);
        }

        /// <summary>
        /// Unchanged sizes return early, which keeps the current overlay content; any real change
        /// clears it.
        /// </summary>
        public void Resize(int width, int height)
        {
            lock (_lock)
            {
                if (width == _width && height == _height) return;
                _width = width;
                _height = height;
                RecalculateGrid();
                CreateBitmap();
            }
        }

        /// <summary>
        /// Only the grid spacing changes, and the bitmap is kept, so text already drawn stays where
        /// the old spacing put it.
        /// </summary>
        public void SetFont(string fontFamily, float fontSize)
        {
            lock (_lock)
            {
                _font?.Dispose();
                _font = new Font(fontFamily, fontSize, FontStyle.Bold);
                RecalculateGrid();
            }
        }

        public void Clear()
        {
            lock (_lock)
            {
                _overlayGraphics.Clear(Color.Transparent);
                NotifyChanged();
            }
        }

        public void WriteText(int col, int row, string text)
        {
            WriteTextWithColor(_defaultTextColor, _defaultBackColor, col, row, text);
        }

        /// <summary>
        /// Not taken under _lock.
        /// </summary>
        public void SetDefaultColor(Color textColor, Color textBackColor)
        {
            _defaultTextColor = textColor;
            _defaultBackColor = textBackColor;
        }

        /// <summary>
        /// Columns and rows count from 1: col 3 with a spacing of 13 starts at x = 26. Null or
        /// empty text returns without raising OverlayChanged.
        /// </summary>
        public void WriteTextWithColor(Color textColor, Color textBackColor, int col, int row, string text)
        {
            if (string.IsNullOrEmpty(text)) return;

            lock (_lock)
            {
                float x = (col - 1) * _colSpacing;
                float y = (row - 1) * _rowSpacing;

                SizeF textSize = _overlayGraphics.MeasureString(text, _font);

                // draw background block if text back color is given
                if (textBackColor != Color.Transparent)
                {
                    Color blend = Color.FromArgb(_textBackIntensity, textBackColor.R, textBackColor.G, textBackColor.B);
                    _overlayGraphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    using (SolidBrush backBrush = new SolidBrush(blend))
                    {
                        _overlayGraphics.FillRectangle(backBrush, x, y, textSize.Width, textSize.Height);
                    }
                }

                // draw text
                _overlayGraphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                using (SolidBrush textBrush = new SolidBrush(textColor))
                {
                    _overlayGraphics.DrawString(text, _font, textBrush, x, y);
                }

                if (_autoUpdate) NotifyChanged();
            }
        }

        /// <summary>
        /// Clears length cells starting at 1-based (col, row), one row high.
        /// </summary>
        public void DeleteText(int col, int row, int length)
        {
            lock (_lock)
            {
                float x = (col - 1) * _colSpacing;
                float y = (row - 1) * _rowSpacing;
                float width = length * _colSpacing;

                using (SolidBrush clearBrush = new SolidBrush(Color.Transparent))
                {
                    // SourceCopy is required here: painting a transparent color with SourceOver
                    // would leave the pixels unchanged.
                    _overlayGraphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    _overlayGraphics.FillRectangle(clearBrush, x, y, width, _rowSpacing);
                }

                if (_autoUpdate) NotifyChanged();
            }
        }

        public void GDIObjectDraw(GDIObject go)
        {
            lock (_lock)
            {
                go.Draw(_overlayGraphics);
                if (_autoUpdate) NotifyChanged();
            }
        }

        public void GDIObjectRemove(GDIObject go)
        {
            lock (_lock)
            {
                go.Remove(_overlayGraphics);
                if (_autoUpdate) NotifyChanged();
            }
        }

        /// <summary>
        /// Maps a position in the container's coordinates to overlay pixels. With a 360 by 288
        /// container and a 720 by 576 overlay, the point (100, 50) becomes (200, 100).
        /// </summary>
        public void GDIObjectMove(GDIObject go, Size containerSize, Point pos)
        {
            lock (_lock)
            {
                float scaleX = (float)_width / containerSize.Width;
                float scaleY = (float)_height / containerSize.Height;

                float adjustedX = pos.X * scaleX;
                float adjustedY = pos.Y * scaleY;

                go.Move(_overlayGraphics, adjustedX, adjustedY);
                if (_autoUpdate) NotifyChanged();
            }
        }

        public void GDIObjectSetValue(GDIObject go, int valIndex, float value)
        {
            lock (_lock)
            {
                go.SetValue(_overlayGraphics, valIndex, value);
                if (_autoUpdate) NotifyChanged();
            }
        }

        /// <summary>
        /// Returns Stride * height bytes, so each row may carry padding beyond width * 4.
        /// Format32bppArgb keeps pixels in memory as B, G, R, A.
        /// </summary>
        public byte[] GetOverlayBgraData()
        {
            lock (_lock)
            {
                BitmapData bmpData = _overlayBitmap.LockBits(
                    new Rectangle(0, 0, _width, _height),
                    ImageLockMode.ReadOnly,
                    PixelFormat.Format32bppArgb);

                try
                {
                    int size = bmpData.Stride * _height;
                    byte[] result = new byte[size];
                    Marshal.Copy(bmpData.Scan0, result, 0, size);
                    return result;
                }
                finally
                {
                    _overlayBitmap.UnlockBits(bmpData);
                }
            }
        }

        /// <summary>
        /// The frame must be 4 bytes per pixel, laid out row by row with the given stride; the
        /// frame's fourth byte is set to 255 wherever overlay pixels land. Pixels with alpha 0 are
        /// skipped and alpha 255 is copied. Other alpha values blend: with alpha 128, an overlay
        /// byte of 200 over a frame byte of 100 gives (200 * 128 + 100 * 127) / 255 = 150. Requires
        /// compiling with unsafe code enabled.
        /// </summary>
        public unsafe void RenderOnFrame(IntPtr frameData, int frameWidth, int frameHeight, int stride)
        {
            lock (_lock)
            {
                if (!_enabled || _overlayBitmap == null) return;

                if (frameWidth != _width || frameHeight != _height)
                {
                    // Resize re-enters _lock on the same thread, which Monitor allows. The new
                    // bitmap is transparent, so this frame gets no overlay.
                    Resize(frameWidth, frameHeight);
                }

                BitmapData bmpData = _overlayBitmap.LockBits(
                    new Rectangle(0, 0, _width, _height),
                    ImageLockMode.ReadOnly,
                    PixelFormat.Format32bppArgb);

                try
                {
                    for (int y = 0; y < frameHeight; y++)
                    {
                        byte* ovrRow = (byte*)bmpData.Scan0 + y * bmpData.Stride;
                        byte* frameRow = (byte*)frameData + y * stride;

                        for (int x = 0; x < frameWidth; x++)
                        {
                            int ovrIdx = x * 4;
                            byte r = ovrRow[ovrIdx];
                            byte g = ovrRow[ovrIdx + 1];
                            byte b = ovrRow[ovrIdx + 2];
                            byte a = ovrRow[ovrIdx + 3];

                            if (a != 0)
                            {
                                int frameIdx = x * 4;
                                if (a == 255)
                                {
                                    frameRow[frameIdx] = r;
                                    frameRow[frameIdx + 1] = g;
                                    frameRow[frameIdx + 2] = b;
                                    frameRow[frameIdx + 3] = 255;
                                }
                                else
                                {
                                    byte frameR = frameRow[frameIdx];
                                    byte frameG = frameRow[frameIdx + 1];
                                    byte frameB = frameRow[frameIdx + 2];
                                    int inv = 255 - a;
                                    frameRow[frameIdx] = (byte)((r * a + frameR * inv) / 255);
                                    frameRow[frameIdx + 1] = (byte)((g * a + frameG * inv) / 255);
                                    frameRow[frameIdx + 2] = (byte)((b * a + frameB * inv) / 255);
                                    frameRow[frameIdx + 3] = 255;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    _overlayBitmap.UnlockBits(bmpData);
                }
            }
        }

        /// <summary>
        /// Callers invoke this while holding _lock, so handlers run with the lock held: calls back
        /// into the renderer on the same thread proceed, while other threads wait.
        /// </summary>
        private void NotifyChanged()
        {
            OverlayChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Not taken under _lock.
        /// </summary>
        public void Dispose()
        {
            _overlayGraphics?.Dispose();
            _overlayBitmap?.Dispose();
            _font?.Dispose();
        }
    }
}
