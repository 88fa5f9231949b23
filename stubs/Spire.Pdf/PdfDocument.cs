// Stand-in for Spire.Pdf: PdfDocument.LoadFromFile, Pages and SaveAsImage, handing on to poppler-utils (pdfinfo, pdftoppm).
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Spire.Pdf
{
    public class PdfDocument : IDisposable
    {
        /// <summary>
        /// Resolution of SaveAsImage, as the library's own default.
        /// </summary>
        private const int Dpi = 96;

        private string _fileName;

        public PdfPageCollection Pages { get; private set; } = new PdfPageCollection(0);

        /// <summary>
        /// Reads the document's page count; a file that is not a readable PDF throws.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException("PDF file not found.", filename);

            var info = Run("pdfinfo", filename);
            var match = Regex.Match(info, @"^Pages:\s+(\d+)", RegexOptions.Multiline);
            if (!match.Success)
                throw new InvalidDataException(filename + " is not a readable PDF document.");

            Pages = new PdfPageCollection(int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture));
            _fileName = filename;
        }

        /// <summary>
        /// Renders one page (0-based) to a bitmap.
        /// </summary>
        public Image SaveAsImage(int pageIndex)
        {
            if (_fileName == null)
                throw new InvalidOperationException("No document is loaded.");
            if (pageIndex < 0 || pageIndex >= Pages.Count)
                throw new ArgumentOutOfRangeException(nameof(pageIndex));

            var folder = Path.Combine(Path.GetTempPath(), "spire-pdf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var prefix = Path.Combine(folder, "page");
                var page = (pageIndex + 1).ToString(CultureInfo.InvariantCulture);
                Run("pdftoppm", "-png", "-r", Dpi.ToString(CultureInfo.InvariantCulture), "-f", page, "-l", page, "-singlefile", _fileName, prefix);

                // The bitmap is copied out of the stream so neither the stream nor the file stays in use.
                using (var stream = new MemoryStream(File.ReadAllBytes(prefix + ".png")))
                using (var rendered = new Bitmap(stream))
                {
                    return new Bitmap(rendered);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        public void Dispose()
        {
            _fileName = null;
        }

        private static string Run(string tool, params string[] arguments)
        {
            var start = new ProcessStartInfo(tool)
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            foreach (var argument in arguments)
                start.ArgumentList.Add(argument);

            using (var process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidDataException(tool + " failed on the document: " + error.Result.Trim());
                return output;
            }
        }
    }
}
