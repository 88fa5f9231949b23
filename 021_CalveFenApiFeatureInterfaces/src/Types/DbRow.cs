namespace CalveFen.Api.FeatureInterfaces.Types
{
    /// <summary>
    /// The database row
    /// </summary>
    [ApiDataContract]
    public sealed class DbRow
    {
        /// <summary>
        /// Database values stored in the row
        /// </summary>
        [ApiDataMember(1)]
        public List<DbValue> Values { get; set; } = [];
    }
}
