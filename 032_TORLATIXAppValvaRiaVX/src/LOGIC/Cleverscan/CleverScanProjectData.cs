using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TORLATIX.Core.AutoNaming;
using TORLATIX.Core.Units;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    /// <summary>
    /// What attaching a scan reads of the open project: its naming format, its default job and
    /// node catalog, the scans' folder, the creation date of a media file and the unit node depths
    /// are kept in.
    /// </summary>
    internal static class CleverScanProjectData
    {
        extension(WCProject project)
        {
            /// <summary>The Format attribute of the AutoNaming element of the project's project.vx; Standard where there is none.</summary>
            public AutoNameFormat AutonamingAutoNameFormat
            {
                get
                {
                    string file = Path.Combine(project.ProjectPath, WCProject.ProjectFileName);
                    string format = File.Exists(file) ? (string)XDocument.Load(file).Root?.Element("AutoNaming")?.Attribute("Format") : null;
                    return Enum.TryParse(format, true, out AutoNameFormat value) ? value : AutoNameFormat.Standard;
                }
            }

            /// <summary>The node catalog of the project's default inspection (TVI) job; null when it names none that is installed.</summary>
            public CatalogHeader DefaultCatalogNode
            {
                get
                {
                    Guid? catalogId = project.GetDefaultJob("TVI")?.JOB_DefNodeCat_REF;
                    return catalogId == null ? null : TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(h => h.CAT_PK == catalogId);
                }
            }

            /// <summary>When a media file was made: its last write time; now for a file that does not exist.</summary>
            public DateTime GetMediaCreationDate(string mediaFile) =>
                File.Exists(mediaFile) ? File.GetLastWriteTime(mediaFile) : DateTime.Now;
        }

        extension(CatalogHeader header)
        {
            public Guid Id => header.CAT_PK;
        }

        extension(ProjectDirectory directory)
        {
            /// <summary>The folder the project keeps its CleverScan scans in (one subfolder a scan).</summary>
            public string ModuleCleverScanPath => Path.Combine(directory.ProjectPath, "Modules", "CleverScan");
        }

        extension(CleverScanContext context)
        {
            /// <summary>The unit of the node template (metre unless it is imperial).</summary>
            public LengthUnit NodeDepthUnit => LengthUnitHelpers.ParseOrNull(WCProject.CurrentProject?.CurrentTemplateNode.Unit()) ?? LengthUnit.Metre;
        }
    }
}
