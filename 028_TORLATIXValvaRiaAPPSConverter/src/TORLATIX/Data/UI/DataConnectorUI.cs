using System;
using System.Data.Common;
using System.IO;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.Data.UI
{
  /// <summary>
  /// A connector to a database server (or the folder of file databases) that dialogs use to look
  /// for databases before they create one.
  /// </summary>
  public class DataConnectorUI : DataConnector
  {
    public DataConnectorUI(ConnectionInfo information)
      : base(information)
    {
    }

    /// <summary>
    /// True when the database exists: the file in the data source folder, or a database of that
    /// name on the server.
    /// </summary>
    public bool Exists(string databaseName)
    {
      if (ConnectionInfo.IsFileType(Information.DatabaseType))
        return File.Exists(Path.Combine(Information.DataSource ?? string.Empty, databaseName));

      DbConnection connection = Open();
      using (DbCommand command = connection.CreateCommand())
      {
        command.CommandText = "SELECT COUNT(*) FROM sys.databases WHERE name = @name";
        DbParameter parameter = command.CreateParameter();
        parameter.ParameterName = "@name";
        parameter.Value = databaseName;
        command.Parameters.Add(parameter);
        return Convert.ToInt32(command.ExecuteScalar()) > 0;
      }
    }
  }
}
