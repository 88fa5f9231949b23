namespace TORLATIX.UniDataProvider
{
    /// <summary>
    /// A column of a schema table (CSDL Property).
    /// </summary>
    public class UniDbColumn
    {
        public string Name { get; set; } = "";

        public string Type { get; set; } = "";

        public bool Nullable { get; set; } = true;

        public int? MaxLength { get; set; }
    }
}
