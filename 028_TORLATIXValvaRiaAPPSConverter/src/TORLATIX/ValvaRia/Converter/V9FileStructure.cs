/*
 * Maps a project folder to eight fixed subfolders (DB, Pictures, Videos, Inclinations, Documents,
 * Drawings, Sketches, Reports) and creates them on request. Each path is rebuilt from ProjectPath
 * on every read. Nothing touches the disk until Create is called.
 */
using System.IO;

namespace TORLATIX.ValvaRia.Converter
{
  /// <summary>The folders of a new (VX) project under its project folder; Create makes them.</summary>
  public class V9FileStructure
  {
    public V9FileStructure(string projectPath)
    {
      ProjectPath = projectPath;
    }

    public string ProjectPath { get; }

    public string DatabasePath => Path.Combine(ProjectPath, "DB");
    public string PicturePath => Path.Combine(ProjectPath, "Pictures");
    public string VideoPath => Path.Combine(ProjectPath, "Videos");
    public string InclinationPath => Path.Combine(ProjectPath, "Inclinations");
    public string DocumentPath => Path.Combine(ProjectPath, "Documents");
    public string DrawingPath => Path.Combine(ProjectPath, "Drawings");
    public string SketchPath => Path.Combine(ProjectPath, "Sketches");
    public string ReportPath => Path.Combine(ProjectPath, "Reports");

    public void Create()
    {
      // Directory.CreateDirectory also creates a missing project folder and its parents, and it
      // skips folders that already exist, so running Create again changes nothing.
      foreach (string folder in new[] { DatabasePath, PicturePath, VideoPath, InclinationPath, DocumentPath, DrawingPath, SketchPath, ReportPath })
        Directory.CreateDirectory(folder);
    }
  }
}
