namespace CalveFen.Api.DataServices.DatabaseReader
{
    /// <summary>
    /// Named query parameter with a raw CLR value.
    /// </summary>
    public sealed class DatabaseParameter
    {
        public DatabaseParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Passed to the reader as given; null, empty or duplicate names are not checked here.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Raw CLR value; <c>null</c> when the API supplied no value.
        /// </summary>
        public object Value { get; }
    }
}
