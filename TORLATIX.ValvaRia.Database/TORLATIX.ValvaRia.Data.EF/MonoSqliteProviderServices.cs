using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.SQLite.EF6;
using Mono.Data.Sqlite;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// EF6 provider services for SQLite project databases: the served System.Data.SQLite EF6 provider
    /// writes the SQL and gives the provider manifest, and the statements run over Mono.Data.Sqlite
    /// (Debian's libsqlite3), whose connections EF hands to the commands made here.
    /// </summary>
    public sealed class MonoSqliteProviderServices : DbProviderServices
    {
        /// <summary>Invariant name of the provider the store models (SSDL) name.</summary>
        public const string ProviderInvariantName = "Mono.Data.Sqlite";

        /// <summary>Manifest token of the models: dates are kept as ISO 8601 text.</summary>
        public const string ManifestToken = "ISO8601";

        public static readonly MonoSqliteProviderServices Instance = new MonoSqliteProviderServices();

        private readonly DbProviderServices _sqlGenerator;

        private MonoSqliteProviderServices()
        {
            _sqlGenerator = (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return ManifestToken;
        }

        /// <summary>
        /// Guid constants in the SQL (a Contains over a list of keys) are written as binary
        /// literals, like the keys Mono.Data.Sqlite stores; as text they would match no row.
        /// </summary>
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return _sqlGenerator.GetProviderManifest("DateTimeFormat=" + manifestToken + ";BinaryGUID=True");
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand generated = _sqlGenerator.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            return CreateCommandDefinition(ToMonoCommand(generated));
        }

        /// <summary>
        /// Query parameters come typed as text from the SQL generator; Guid values are bound as
        /// Guids so they compare equal to the keys, which Mono.Data.Sqlite stores as binary.
        /// </summary>
        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
        {
            base.SetDbParameterValue(parameter, parameterType, value);
            if (value is Guid)
            {
                parameter.DbType = DbType.Guid;
            }
        }

        /// <summary>
        /// Copies the text and parameters of a command the SQLite EF6 provider generated into a
        /// Mono.Data.Sqlite command, the prototype EF clones for every execution.
        /// </summary>
        private static SqliteCommand ToMonoCommand(DbCommand generated)
        {
            var command = new SqliteCommand
            {
                CommandText = generated.CommandText,
                CommandType = generated.CommandType,
            };

            foreach (DbParameter source in generated.Parameters)
            {
                var parameter = new SqliteParameter(source.ParameterName, source.DbType)
                {
                    Direction = source.Direction,
                    IsNullable = source.IsNullable,
                    Size = source.Size,
                    Value = source.Value,
                };
                command.Parameters.Add(parameter);
            }

            return command;
        }
    }
}
