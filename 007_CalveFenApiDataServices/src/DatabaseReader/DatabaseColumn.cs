namespace CalveFen.Api.DataServices.DatabaseReader
{
    /// <summary>
    /// Provider-agnostic column description.
    /// </summary>
    public sealed class DatabaseColumn
    {
        /// <summary>
        /// Values are stored as given, with no checks; ToColumns in the service copies all three
        /// into DbColumn unchanged.
        /// </summary>
        public DatabaseColumn(string name, int size, string dataTypeName)
        {
            Name = name;
            Size = size;
            DataTypeName = dataTypeName;
        }

        /// <summary>
        /// Column name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Column size.
        /// </summary>
        public int Size { get; }

        /// <summary>
        /// Provider specific data type name.
        /// </summary>
        public string DataTypeName { get; }
    }
}
