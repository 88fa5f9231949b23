using System.IO;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia
{
  /// <summary>Program-wide services of the converter.</summary>
  public static class ValvaRiaCommon
  {
    public static class Application
    {
      /// <summary>
      /// The global meta database of the workstation (Config/GlobalMeta.db3 under the data root),
      /// null when it does not exist.
      /// </summary>
      public static MetaDatabase GlobalMeta()
      {
        string file = Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, "GlobalMeta.db3");
        return File.Exists(file) ? new MetaDatabase(new DataConnector(DataConnector.ForSqliteFile(file), "WCMETA", true), false) : null;
      }
    }
  }
}
