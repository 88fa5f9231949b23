using System;
using System.IO;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.APPS.Converter
{
  internal static class Program
  {
    [STAThread]
    private static void Main()
    {
      InstallDefaults();
      new ConverterWizard().ShowDialog();
    }

    /// <summary>
    /// Copies the shipped defaults where they are missing: the templates and catalogs into the
    /// template folder, Mapping.xml (beside the program in Mapping/) into the mapping folder.
    /// </summary>
    internal static void InstallDefaults()
    {
      TemplateCatalogProvider.InstallShippedTemplates();
      string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mapping");
      if (Directory.Exists(shipped))
        V9DataStructure.CopyMissingFiles(shipped, TORLATIXCommon.Application.Environment.MappingPath);
    }
  }
}
