using System.Collections.Generic;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.DataServices.DatabaseReader
{
    /// <summary>
    /// Everything the generic reader needs to open a connection and run a command.
    /// </summary>
    public sealed class DatabaseReadCommand
    {
        /// <summary>
        /// The datasource to connect to.
        /// </summary>
        public DataConnectionInfo Connection { get; set; }

        /// <summary>
        /// Command text to execute.
        /// </summary>
        public string CommandText { get; set; }

        /// <summary>
        /// Named parameters.
        /// </summary>
        public IReadOnlyList<DatabaseParameter> Parameters { get; set; } = new List<DatabaseParameter>();

        /// <summary>
        /// Command execution timeout.
        /// </summary>
        public int CommandTimeoutSeconds { get; set; } = 30;
    }
}
