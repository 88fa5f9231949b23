/*
 * Tests the overlay renderer by drawing text and shape objects into its BGRA overlay buffer, then
 * checking which pixels have a nonzero alpha byte. Count measures how many pixels are covered in a
 * rectangle, and Create builds each shape kind at a given position. Most tests build a renderer,
 * draw or remove items, and read GetOverlayBgraData. Two tests instead blend onto a pinned frame
 * buffer. The last test swaps the static configuration factory for an in-memory store and restores
 * a fresh one afterwards, which is why parallel test runs are switched off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValvaRia.VideoOverlay.Tests
{
    // libgdiplus and the missing "Courier New" on Linux change glyph shapes, so text checks only
    // ask whether pixels appear inside the expected area and stay out of the rest.
    public class OverlayRendererTests
    {
        /// <summary>
        /// Counts the pixels in the area whose alpha byte, at offset 3 of each 4-byte pixel with a
        /// row stride of width*4, is nonzero. The area is clipped to 0 at the left and top and to
        /// width at the right. Rows past the image fall out through the buffer-length check. For
        /// example, with width 320 the alpha of pixel (10,2) is at 2*1280+40+3 = 2603.
        /// </summary>
        private static int Count(byte[] bgra, int width, Rectangle area)
        {
            int n = 0;
            for (int y = Math.Max(0, area.Top); y < area.Bottom; y++)
                for (int x = Math.Max(0, area.Left); x < Math.Min(width, area.Right); x++)
                    if (y * width * 4 + x * 4 + 3 < bgra.Length && bgra[y * width * 4 + x * 4 + 3] != 0) n++;
            return n;
        }

        /// <summary>
        /// Any kind that is not matched, including "image", falls through to GDIImage. All shapes
        /// get the same three colors.
        /// </summary>
        private static GDIObject Create(string kind, float x, float y)
        {
            switch (kind)
            {
                case "arrow": return new GDIArrow(x, y, Color.Yellow, Color.Black, Color.Transparent);
                case "crosshair": return new GDICrosshair(x, y, Color.Yellow, Color.Black, Color.Transparent);
                case "viewdirection": return new GDIViewDirection(x, y, Color.Yellow, Color.Black, Color.Transparent);
                default: return new GDIImage(x, y, Color.Yellow, Color.Black, Color.Transparent);
            }
        }

        [Fact]
        public void WriteText_DrawsInItsCell_DeleteTextClearsIt()
        {
            using (var r = new OverlayRenderer(320, 120))
            {
                r.WriteText(2, 2, "AB");
                // The expected rectangle starts one cell in, at (colW,rowH), so the test treats
                // cell (2,2) as the second column and row. Its width covers the two letters plus 2
                // pixels of slack.
                int colW = (int)r.ColToPixel, rowH = (int)r.RowToPixel;
                var d = r.GetOverlayBgraData();

                int drawn = Count(d, 320, new Rectangle(colW, rowH, colW * 2 + 2, rowH + 2));
                Assert.True(drawn > 10);
                // Nothing may appear above the text row, minus a 2-pixel margin.
                Assert.Equal(0, Count(d, 320, new Rectangle(0, 0, 320, rowH - 2)));
                // Nothing may appear from the fourth row down. The 120-pixel height overshoots the
                // buffer, and Count's length check absorbs this.
                Assert.Equal(0, Count(d, 320, new Rectangle(0, rowH * 3, 320, 120)));

                // Fractional cell edges may leave a few anti-aliased pixels under libgdiplus.
                r.DeleteText(2, 2, 2);
                // The tolerance is 5% of what was drawn. For example, 200 drawn pixels allow at
                // most 10 leftovers.
                Assert.InRange(Count(r.GetOverlayBgraData(), 320, new Rectangle(0, 0, 320, 120)), 0, drawn / 20);
            }
        }

        [Fact]
        public void RenderOnFrame_BlendsOverlayOnlyWhenEnabled()
        {
            const int w = 160, h = 80;
            // Every byte of the frame starts at 0x20, so any change from blending shows up as a
            // byte that differs from 32.
            var frame = Enumerable.Repeat((byte)0x20, w * h * 4).ToArray();
            // The array is pinned so the renderer can write through a raw address. The finally
            // block frees the handle even when an assertion throws.
            var handle = GCHandle.Alloc(frame, GCHandleType.Pinned);
            try
            {
                using (var r = new OverlayRenderer(w, h))
                {
                    r.WriteTextWithColor(Color.White, Color.Blue, 1, 1, " ");
                    r.GDIObjectDraw(new GDIImage(60, 20, Color.Yellow, Color.Black, Color.Transparent));

                    // With Enabled not yet set, this render must leave every frame byte unchanged.
                    r.RenderOnFrame(handle.AddrOfPinnedObject(), w, h, w * 4);
                    Assert.All(frame, b => Assert.Equal(0x20, b));

                    r.Enabled = true;
                    // The placeholder image drawn at (60,20) is expected to cover (100,40), and
                    // the text's back block to cover pixel (1,1).
                    r.RenderOnFrame(handle.AddrOfPinnedObject(), w, h, w * 4);

                    // Reads channel c of pixel (x,y): 0 is blue, 1 green, 2 red, 3 alpha.
                    int Px(int x, int y, int c) => frame[(y * w + x) * 4 + c];
                    // Opaque red placeholder image (BGRA bytes copied as they are).
                    Assert.Equal(new[] { 0, 0, 255, 255 }, new[] { Px(100, 40, 0), Px(100, 40, 1), Px(100, 40, 2), Px(100, 40, 3) });
                    // Text back block at intensity 128: blue half over 0x20.
                    Assert.InRange(Px(1, 1, 0), 135, 150);
                    // The ranges fit a roughly even mix of the blue back color and the frame. Blue
                    // is about 32/2 + 255/2 ≈ 144, and red, which the back color lacks, keeps
                    // about 32/2 = 16.
                    Assert.InRange(Px(1, 1, 2), 10, 20);
                    // The blended pixel ends fully opaque regardless of the overlay's half
                    // intensity.
                    Assert.Equal(255, Px(1, 1, 3));
                    // Untouched frame pixel.
                    Assert.Equal(0x20, Px(30, 70, 2));
                }
            }
            finally { handle.Free(); }
        }

        [Fact]
        public void RenderOnFrame_OtherFrameSize_ResizesAndClearsOverlay()
        {
            var frame = new byte[40 * 20 * 4];
            var handle = GCHandle.Alloc(frame, GCHandleType.Pinned);
            try
            {
                // The overlay is created at 20x10 but handed a 40x20 frame. The test expects the
                // renderer to take the frame's size and drop what was drawn, so the all-zero frame
                // stays zero even though rendering is enabled.
                using (var r = new OverlayRenderer(20, 10) { Enabled = true })
                {
                    r.GDIObjectDraw(new GDIImage(0, 0, Color.Yellow, Color.Black, Color.Transparent));
                    r.RenderOnFrame(handle.AddrOfPinnedObject(), 40, 20, 40 * 4);

                    Assert.Equal(new Size(40, 20), r.OverlaySize);
                    Assert.All(frame, b => Assert.Equal(0, b));
                }
            }
            finally { handle.Free(); }
        }

        /// <summary>
        /// Each case draws its shape at (100,100) and probes one pixel the shape should cover. The
        /// top-left corner must stay empty, and removing the object must clear the whole overlay.
        /// </summary>
        [Theory]
        [InlineData("arrow", 100, 125)]          // shaft below the tip at angle 0
        [InlineData("crosshair", 30, 100)]       // left part of the horizontal scale
        [InlineData("viewdirection", 130, 100)]  // rim of the circle
        [InlineData("image", 150, 125)]          // red placeholder, no file set
        public void GDIObject_DrawPaintsShape_RemoveClearsIt(string kind, int x, int y)
        {
            using (var r = new OverlayRenderer(200, 200))
            {
                var go = Create(kind, 100, 100);
                r.GDIObjectDraw(go);
                var d = r.GetOverlayBgraData();

                // A 5x5 window centred on the probe point absorbs small shifts caused by font and
                // rasterizer differences.
                Assert.True(Count(d, 200, new Rectangle(x - 2, y - 2, 5, 5)) > 0);
                Assert.Equal(0, Count(d, 200, new Rectangle(0, 0, 15, 15)));

                r.GDIObjectRemove(go);
                Assert.Equal(0, Count(r.GetOverlayBgraData(), 200, new Rectangle(0, 0, 200, 200)));
            }
        }

        [Fact]
        public void GDIImage_DrawsImageFile()
        {
            // The appended ".png" gives a new name beside the temporary file, so Bitmap.Save picks
            // PNG from the explicit format rather than the name.
            var path = System.IO.Path.GetTempFileName() + ".png";
            using (var bmp = new Bitmap(10, 10))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Lime);
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            using (var r = new OverlayRenderer(100, 100))
            {
                var image = new GDIImage(20, 20, Color.Yellow, Color.Black, Color.Transparent) { Filename = path };
                r.GDIObjectDraw(image);
                var d = r.GetOverlayBgraData();

                // The 10x10 image is drawn unscaled at (20,20). That gives exactly 100 covered
                // pixels there and none anywhere else.
                Assert.Equal(100, Count(d, 100, new Rectangle(20, 20, 10, 10)));
                Assert.Equal(100, Count(d, 100, new Rectangle(0, 0, 100, 100)));
                // Index 1 is green, which is 255 for Lime at pixel (25,25), inside the image.
                Assert.Equal(255, d[(25 * 100 + 25) * 4 + 1]);
            }
            System.IO.File.Delete(path);
        }

        [Fact]
        public void GDIObjectSetValue_RedrawsArrowAtNewAngle()
        {
            using (var r = new OverlayRenderer(200, 200))
            {
                var arrow = Create("arrow", 100, 100);
                r.GDIObjectDraw(arrow);
                // Value id 1 holds the arrow's angle. At 90 the shaft that sat below the tip at
                // angle 0 (around y=125) must vanish, and paint must appear left of the tip near
                // x=75.
                r.GDIObjectSetValue(arrow, 1, 90);
                var d = r.GetOverlayBgraData();

                Assert.Equal(90f, arrow.GetValue(1));
                Assert.True(Count(d, 200, new Rectangle(73, 98, 5, 5)) > 0);
                Assert.Equal(0, Count(d, 200, new Rectangle(98, 120, 5, 10)));
            }
        }

        [Fact]
        public void GDIObjectMove_ScalesContainerPositionToOverlay()
        {
            using (var r = new OverlayRenderer(200, 200))
            {
                var arrow = Create("arrow", 100, 100);
                r.GDIObjectDraw(arrow);
                // The point is given in a 400x400 container and scaled to the 200x200 overlay by a
                // factor of 0.5. So (100,60) becomes (50,30), and the probe at (48..52, 50..54)
                // looks about 20 pixels below the new tip.
                r.GDIObjectMove(arrow, new Size(400, 400), new Point(100, 60));
                var d = r.GetOverlayBgraData();

                Assert.Equal(50f, arrow.PosX);
                Assert.Equal(30f, arrow.PosY);
                Assert.True(Count(d, 200, new Rectangle(48, 50, 5, 5)) > 0);
                Assert.Equal(0, Count(d, 200, new Rectangle(98, 120, 5, 10)));
            }
        }

        [Fact]
        public void SetFactory_ObjectsReadAndWriteTheirSection()
        {
            var store = new MemoryConfiguration();
            store.Set(GDIObjectSettings.sArrow, GDIObjectSettings.kSize, 80);
            string document = null;
            // Every configuration-backed object asks the factory for a store by document name. The
            // lambda records that name so the test can check which document was requested.
            GDIObjectConfigurationProvider.SetFactory(name => { document = name; return store; });
            try
            {
                // Passing null must throw and must leave the recording factory in place, because
                // the arrow built next still reads from it.
                Assert.Throws<ArgumentNullException>(() => GDIObjectConfigurationProvider.SetFactory(null));
                var arrow = new GDIArrow(100, 100, Color.Yellow, Color.Black, Color.Transparent);
                Assert.Equal(GDIObjectSettings.DocumentName, document);
                // The arrow reads its size from its section when constructed, so the 80 preset in
                // the store wins over any default.
                Assert.Equal(80, arrow.Size);

                arrow.Size = 30;
                // Setting Size writes straight back into the same section and key of the store.
                Assert.Equal(30, store.GetInt(GDIObjectSettings.sArrow, GDIObjectSettings.kSize, 0));
            }
            finally
            {
                // Restores a factory that hands out a fresh empty store, so later objects do not
                // see this test's values.
                GDIObjectConfigurationProvider.SetFactory(name => new MemoryConfiguration());
            }
        }

        private class MemoryConfiguration : IGDIObjectConfiguration
        {
            private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
            /// <summary>
            /// Keys are "section/key", and stored values are unboxed to T. Reading a key with
            /// another type than it was written with, such as an int read through GetFloat, throws
            /// InvalidCastException.
            /// </summary>
            private T Get<T>(string s, string k, T d) => _values.TryGetValue(s + "/" + k, out var v) ? (T)v : d;
            public int GetInt(string section, string key, int defaultValue) => Get(section, key, defaultValue);
            public float GetFloat(string section, string key, float defaultValue) => Get(section, key, defaultValue);
            public bool GetBool(string section, string key, bool defaultValue) => Get(section, key, defaultValue);
            public string GetString(string section, string key, string defaultValue) => Get(section, key, defaultValue);
            /// <summary>
            /// Section names are the text before the first '/' of each key, without duplicates and
            /// in sorted order.
            /// </summary>
            public string[] GetSectionNames(bool sorted) => _values.Keys.Select(k => k.Split('/')[0]).Distinct().OrderBy(s => s).ToArray();
            public void Set(string section, string key, int value) => _values[section + "/" + key] = value;
            public void Set(string section, string key, float value) => _values[section + "/" + key] = value;
            public void Set(string section, string key, bool value) => _values[section + "/" + key] = value;
            public void Set(string section, string key, string value) => _values[section + "/" + key] = value;
        }
    }
}
