/*
 * Checks PdfToImageConverter against a one-page PDF built as text. MakePdf writes four numbered
 * objects, then a cross-reference table of their offsets, then a trailer that points at the
 * catalog and at the table. One test renders the page to PNG and samples pixels on each half. The
 * other test checks that a missing source and an already cancelled token stop a conversion.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace ValvaRia.Draw.Tests
{
    public class PdfToImageConverterTests
    {
        /// <summary>
        /// The converter takes the file name after the last backslash of a Windows path; on Linux
        /// the source file's own name starts with one, so that split still finds it.
        /// </summary>
        private static string MakePdf(string folder)
        {
            Directory.CreateDirectory(folder);
            // On Linux a backslash is an ordinary file-name character, so Path.Combine keeps it in
            // the name instead of treating it as a root.
            var path = Path.Combine(folder, "\\drawing.pdf");
            // One 200 x 100 pt page, black on its left half.
            const string content = "0 0 0 rg 0 0 100 100 re f";
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 100] /Contents 4 0 R >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            // Offsets are counted in chars before each object is appended. All text is ASCII and
            // is written with ASCII encoding, so they equal byte offsets.
            var offsets = new int[objects.Length];
            for (int i = 0; i < objects.Length; i++)
            {
                offsets[i] = pdf.Length;
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            // Entry 0 is the head of the free list, so the section covers objects.Length + 1 = 5
            // entries.
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
            return path;
        }

        [Fact]
        public async Task ConvertAsyncRendersFirstPageToImageFile()
        {
            var folder = Path.Combine(TestRoot.Folder, "pdf");
            var source = MakePdf(folder);

            var output = await new PdfToImageConverter().ConvertAsync(source, Path.Combine(folder, "out"), ImageFormat.Png, CancellationToken.None);

            Assert.EndsWith("drawing.png", output);
            using (var image = new Bitmap(output))
            {
                Assert.Equal(ImageFormat.Png, image.RawFormat);
                // The 200 x 100 pt page gives a height equal to half the width, within one pixel
                // for rounding.
                Assert.Equal(image.Width / 2, image.Height, 1.0);
                // The filled rectangle covers x 0 to 100 of the page's 200. So a point a quarter
                // across lies inside it, and a point three quarters across lies in the unpainted
                // white half.
                Assert.Equal(Color.Black.ToArgb(), image.GetPixel(image.Width / 4, image.Height / 2).ToArgb());
                Assert.Equal(Color.White.ToArgb(), image.GetPixel(image.Width * 3 / 4, image.Height / 2).ToArgb());
            }
        }

        [Fact]
        public async Task MissingSourceAndCancelledTokenStopTheConversion()
        {
            var converter = new PdfToImageConverter();
            var missing = Path.Combine(TestRoot.Folder, "\\missing.pdf");

            Assert.Throws<FileNotFoundException>(() => converter.Convert(missing, TestRoot.Folder, ImageFormat.Png));
            // Assert.ThrowsAsync wants exactly OperationCanceledException, not a derived type such
            // as TaskCanceledException. The token is cancelled before the call.
            await Assert.ThrowsAsync<OperationCanceledException>(() =>
                converter.ConvertAsync(MakePdf(Path.Combine(TestRoot.Folder, "cancel")), TestRoot.Folder, ImageFormat.Png, new CancellationToken(true)));
        }
    }
}
