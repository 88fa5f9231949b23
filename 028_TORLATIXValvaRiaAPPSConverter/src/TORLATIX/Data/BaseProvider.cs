using System.IO;
using System.Linq;
using System.Text;

namespace TORLATIX.Data
{
  /// <summary>
  /// Rules the database engines share: which names a new database may have.
  /// </summary>
  public static class BaseProvider
  {
    /// <summary>
    /// The name made valid for a new database of the type: a file database loses characters no
    /// file name may hold, a server database keeps letters, digits and "_" (others become "_").
    /// Null or blank gives "".
    /// </summary>
    public static string ValidDatabaseName(string name, DatabaseType databaseType)
    {
      if (string.IsNullOrWhiteSpace(name))
        return string.Empty;
      name = name.Trim();
      var result = new StringBuilder(name.Length);
      char[] invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
      foreach (char c in name)
      {
        if (ConnectionInfo.IsFileType(databaseType))
          result.Append(invalid.Contains(c) ? '_' : c);
        else
          result.Append(char.IsLetterOrDigit(c) || c == '_' ? c : '_');
      }
      return result.ToString();
    }
  }
}
