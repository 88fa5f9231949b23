namespace ValvaRia.API.Shared
{
    /// <summary>
    /// Kind of database a connection points at, told from the tables it holds.
    /// </summary>
    public enum DataSchemaTypes
    {
        /// <summary>
        /// Not reachable, or no known table set.
        /// </summary>
        Unknown,

        /// <summary>
        /// A project database (schema 'WCUSER'), recognised by its PROJECT table.
        /// </summary>
        ValvaRiaProject
    }
}
