namespace CalveFen.Api.FeatureInterfaces.Types
{
    /// <summary>
    /// The database column with additional information
    /// </summary>
    [ApiDataContract]
    public sealed class DbColumn
    {
        /// <summary>
        /// The name of the data column.
        /// </summary>
        [ApiDataMember(1)]
        public string Name { get; set; }
        /// <summary>
        /// The optional maximum size of the column value (e.g. length of a string).
        /// </summary>
        [ApiDataMember(2)]
        public int Size { get; set; }
        /// <summary>
        /// Data type stored as string
        /// </summary>
        [ApiDataMember(3)]
        public string DataTypeName { get; set; }
    }
}
