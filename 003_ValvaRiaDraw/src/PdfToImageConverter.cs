using Spire.Pdf;
using System;
using System.Threading.Tasks;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Drawing.Imaging;

namespace ValvaRia.Draw
{
    /// <summary>
    /// Pdf file conversion to image file
    /// </summary>
    public class PdfToImageConverter
    {
        /// <summary>
        /// Converts a Pdf to an image
        /// </summary>
        /// <param name="sourceFileName">Full path of source file</param>
        /// <param name="destinationPath">Full path of destination folder</param>
        /// <param name="outPutImageFormat">Image format, Ex. png, jpg, etc...</param>
        public string Convert(string sourceFileName, string destinationPath, ImageFormat outPutImageFormat)
        {
            // Both overloads render only the first page to a file named after the source PDF
            // inside destinationPath.
            if (!File.Exists(sourceFileName))
                throw new FileNotFoundException(sourceFileName + " Not Found!");

            Image image;
            string outputFile;
            using (PdfDocument pdf = new PdfDocument())
            {
                //Load a PDF file
                pdf.LoadFromFile(sourceFileName);
                // Expects a backslash-separated path; when there is none, LastIndexOf returns -1
                // and Substring throws ArgumentOutOfRangeException.
                string filename = sourceFileName.Substring(sourceFileName.LastIndexOf("\\"));

                //save the first page to the image file
                outputFile = destinationPath + "\\" + Path.GetFileNameWithoutExtension(filename) + "." + outPutImageFormat.ToString().ToLower();
                // The check comes after loading, and an empty document is rejected before any
                // output is written.
                if (pdf.Pages.Count <= 0)
                {
                    throw new NotSupportedException(sourceFileName + " has no pages !");
                }
                // The rendered image is kept after the PdfDocument is disposed and is written out
                // below.
                image = pdf.SaveAsImage(pageIndex: 0);
            }
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // make sure path is added
                string pathName = Path.GetDirectoryName(outputFile);
                if (!Directory.Exists(pathName))
                {
                    Directory.CreateDirectory(pathName);
                }
                using (FileStream fileStream = new FileStream(outputFile, FileMode.Create, FileAccess.ReadWrite))
                {
                    // Encodes into memory first, then copies the bytes into the already truncated
                    // file.
                    image.Save(memoryStream, outPutImageFormat);
                    var byteArray = memoryStream.ToArray();
                    fileStream.Write(byteArray, 0, byteArray.Length);
                }
            }
            return outputFile;
        }

        /// <summary>
        /// Creates a Task to convert a pdf to image
        /// </summary>
        /// <param name="sourceFileName">Full path of source file</param>
        /// <param name="destinationPath">Full path of destination folder</param>
        /// <param name="outPutImageFormat">Image format, Ex. png, jpg, etc...</param>
        /// <param name="ct">Cancellationtoken, to cancel the conversion process</param>
        /// <returns>Full path of the created image file</returns>
        public async Task<string> ConvertAsync(string sourceFileName, string destinationPath, ImageFormat outPutImageFormat, CancellationToken ct)
        {
            // Checked before the task starts so an already cancelled token never queues any work;
            // later checks stop the work between stages but cannot interrupt a load in progress.
            ct.ThrowIfCancellationRequested();
            // The token is not passed to StartNew, so a cancellation inside the task surfaces as a
            // faulted or cancelled task when it is awaited.
            return await Task.Factory.StartNew(() =>
            {
                if (!File.Exists(sourceFileName))
                    throw new FileNotFoundException(sourceFileName + " Not Found!");

                Image image;
                string outputFile;
                using (PdfDocument pdf = new PdfDocument())
                {
                    ct.ThrowIfCancellationRequested();
                    //Load a PDF file
                    pdf.LoadFromFile(sourceFileName);
                    ct.ThrowIfCancellationRequested();

                    string filename = sourceFileName.Substring(sourceFileName.LastIndexOf("\\"));

                    //save the first page to the image file
                    outputFile = destinationPath + "\\" + Path.GetFileNameWithoutExtension(filename) + "." + outPutImageFormat.ToString().ToLower();

                    if (pdf.Pages.Count <= 0)
                    {
                        throw new NotSupportedException(sourceFileName + " has no pages !");
                    }
                    image = pdf.SaveAsImage(pageIndex: 0);
                }

                // Last point at which cancelling avoids creating or overwriting the output file.
                ct.ThrowIfCancellationRequested();
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // make sure path is added
                    string pathName = Path.GetDirectoryName(outputFile);
                    if (!Directory.Exists(pathName))
                    {
                        Directory.CreateDirectory(pathName);
                    }
                    using (FileStream fileStream = new FileStream(outputFile, FileMode.Create, FileAccess.ReadWrite))
                    {
                        image.Save(memoryStream, outPutImageFormat);
                        var byteArray = memoryStream.ToArray();
                        fileStream.Write(byteArray, 0, byteArray.Length);
                    }
                }
                return outputFile;
            });        
        }
    }
}
