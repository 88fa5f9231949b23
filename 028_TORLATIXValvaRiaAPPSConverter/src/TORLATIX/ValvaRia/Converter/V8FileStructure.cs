/*
 * Gives the media subfolder paths of an old project; each path is a fixed folder name under the
 * root, combined anew on every read.
 */
using System.IO;

namespace TORLATIX.ValvaRia.Converter
{
  /// <summary>The media folders of an old (V8) project under its root folder.</summary>
  public class V8FileStructure
  {
    public V8FileStructure(string rootPath)
    {
      // A null root becomes empty, so each path is just the bare folder name, such as "Picture",
      // relative to the current directory.
      RootPath = rootPath ?? string.Empty;
    }

    public string RootPath { get; }

    public string PicturePath => Path.Combine(RootPath, "Picture");
    public string VideoPath => Path.Combine(RootPath, "Video");
    public string InclinationPath => Path.Combine(RootPath, "Inclination");
    public string DocumentPath => Path.Combine(RootPath, "Document");
    public string DrawingPath => Path.Combine(RootPath, "Drawing");
    public string SketchPath => Path.Combine(RootPath, "Sketch");
    public string DiscLabelPath => Path.Combine(RootPath, "DiscLabel");
    public string LogoPath => Path.Combine(RootPath, "Logo");
    public string PdfPath => Path.Combine(RootPath, "PDF");
    public string ScanExplorer => Path.Combine(RootPath, "ScanExplorer");
    public string TextPath => Path.Combine(RootPath, "Text");
  }
}
