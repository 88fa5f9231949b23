/*
 * Opens a new ADO.NET connection for each operation, choosing SqlConnection or a read-write
 * SqliteConnection from the connection info, and disposes it when the operation ends. Queries turn
 * each reader record into a new T that loads itself. Updates build a parameterised UPDATE from the
 * row's loaded columns, matched on its stored key value. Errors are returned as unsuccessful
 * results carrying the exception, except in IsConnectable and DetectSchemaType, which map any
 * failure to false or Unknown.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using ValvaRia.API.Data.DataModel;
using ValvaRia.API.Data.DataQuery;
using ValvaRia.API.Data.DataSet;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Data.DataAccess
{
    /// <summary>
    /// ADO.NET data access for a SQL Server database or a SQLite file. A SQLite file is opened
    /// read-write but never created, so a missing file counts as not connectable.
    /// </summary>
    public class ValvaRiaDbDataProvider : IValvaRiaDataProvider
    {
        private readonly ValvaRiaDbConnectionInfo m_connectionInfo;

        public ValvaRiaDbDataProvider(ValvaRiaDbConnectionInfo connectionInfo)
        {
            m_connectionInfo = connectionInfo;
        }

        public string ConnectionString
        {
            get { return m_connectionInfo.ConnectionString; }
        }

        public APICallResult<ValvaRiaDataSet<T>> ExecuteQuery<T>(ValvaRiaQuery query) where T : ValvaRiaDataRow
        {
            try
            {
                using (var connection = OpenConnection())
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = query.CommandText;
                    var dataSet = new ValvaRiaDataSet<T>();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Activator.CreateInstance needs a public parameterless constructor on
                            // T; the row then reads its own columns from the reader's current
                            // record.
                            var row = (T)Activator.CreateInstance(typeof(T));
                            row.Load(reader);
                            dataSet.Add(row);
                        }
                    }
                    return new APICallResult<ValvaRiaDataSet<T>>(true, dataSet);
                }
            }
            catch (Exception ex)
            {
                return new APICallResult<ValvaRiaDataSet<T>>(false, ValvaRiaAPIException.New(ex));
            }
        }

        public APICallResult<bool> Update(ValvaRiaDataRow row)
        {
            try
            {
                // The key column is left out, compared without regard to case, because it goes
                // into the WHERE clause instead.
                var columns = row.LoadedColumns
                    .Where(c => !string.Equals(c, row.KeyColumn, StringComparison.OrdinalIgnoreCase))
                    .ToList();
                // When there is nothing to write, this returns an unsuccessful result without
                // opening a connection.
                if (columns.Count == 0)
                {
                    return new APICallResult<bool>(false, "The row holds no columns to write.");
                }

                using (var connection = OpenConnection())
                using (var command = connection.CreateCommand())
                {
                    // Each column gets an indexed parameter; for example, columns A and B give "A
                    // = @p0, B = @p1".
                    var assignments = columns.Select((c, i) => c + " = @p" + i);
                    command.CommandText = "UPDATE " + row.TableName + " SET " + string.Join(", ", assignments) +
                                          " WHERE " + row.KeyColumn + " = @key";
                    for (var i = 0; i < columns.Count; i++)
                    {
                        AddParameter(command, "@p" + i, row.GetColumnValue(columns[i]));
                    }
                    AddParameter(command, "@key", row.StoredKeyValue);
                    // Success with true means at least one record changed; zero affected rows is
                    // still a success, with the value false.
                    return new APICallResult<bool>(true, command.ExecuteNonQuery() > 0);
                }
            }
            catch (Exception ex)
            {
                return new APICallResult<bool>(false, ValvaRiaAPIException.New(ex));
            }
        }

        public IValvaRiaDataProvider CloneWithDifferentDatabaseName(string databaseName)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            if (m_connectionInfo.IsSqlServer)
            {
                // Reuses the catalog keyword already in the string if there is one, and otherwise
                // sets Database.
                builder[builder.ContainsKey("Initial Catalog") ? "Initial Catalog" : "Database"] = databaseName;
            }
            else
            {
                var path = m_connectionInfo.Datasource ?? string.Empty;
                // Keeps the directory and extension and swaps only the file name; for example,
                // data\a.db with "b" becomes data\b.db.
                builder["Data Source"] = Path.Combine(Path.GetDirectoryName(path) ?? string.Empty, databaseName + Path.GetExtension(path));
            }
            return new ValvaRiaDbDataProvider(new ValvaRiaDbConnectionInfo(builder.ToString()));
        }

        public APICallResult<bool> IsConnectable()
        {
            try
            {
                // Opening the connection is the whole test; it is disposed straight away.
                using (OpenConnection())
                {
                    return new APICallResult<bool>(true, true);
                }
            }
            catch (Exception)
            {
                // A failure still counts as a successful call, with the value false, so callers
                // must read the value.
                return new APICallResult<bool>(true, false);
            }
        }

        public APICallResult<ValvaRiaDbConnectionInfo> GetConnectionInfo()
        {
            return new APICallResult<ValvaRiaDbConnectionInfo>(true, m_connectionInfo);
        }

        /// <summary>
        /// A database holding the PROJECT table is a project database.
        /// </summary>
        internal DataSchemaTypes DetectSchemaType()
        {
            try
            {
                using (var connection = OpenConnection())
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = m_connectionInfo.IsSqlServer
                        ? "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @name"
                        : "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @name COLLATE NOCASE";
                    AddParameter(command, "@name", ProjectData.TABLE_NAME);
                    // Convert.ToInt64 accepts whichever integer type each provider returns for
                    // COUNT(*).
                    return Convert.ToInt64(command.ExecuteScalar()) > 0 ? DataSchemaTypes.ValvaRiaProject : DataSchemaTypes.Unknown;
                }
            }
            catch (Exception)
            {
                // Any error, including a database that cannot be opened, reads as Unknown.
                return DataSchemaTypes.Unknown;
            }
        }

        private DbConnection OpenConnection()
        {
            DbConnection connection;
            if (m_connectionInfo.IsSqlServer)
            {
                connection = new SqlConnection(ConnectionString);
            }
            else
            {
                // For SQLite, only the data source is taken from the info; ReadWrite mode makes
                // Open fail on a missing file instead of creating it.
                var builder = new SqliteConnectionStringBuilder
                {
                    DataSource = m_connectionInfo.Datasource,
                    Mode = SqliteOpenMode.ReadWrite
                };
                connection = new SqliteConnection(builder.ToString());
            }
            try
            {
                connection.Open();
                return connection;
            }
            catch
            {
                // A connection that fails to open is disposed here, because the caller never
                // receives it.
                connection.Dispose();
                throw;
            }
        }

        private static void AddParameter(DbCommand command, string name, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // A null value is stored as DBNull, since ADO.NET parameters do not accept a plain
            // null.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
    }
}
