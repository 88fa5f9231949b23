namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// Identifies an inspection catalog edition, e.g. base type "BRAREZA" with custom type "PACP-8".
    /// </summary>
    public partial class Catalog
    {
        public string BaseType { get; set; }

        public string CustomType { get; set; }

        public string Country { get; set; }

        public string Language { get; set; }

        public string Description { get; set; }

        /// <summary>The catalog's id (the key inspections name it by); null when it has none.</summary>
        public System.Guid? Key { get; set; }

        /// <summary>The kind of objects the catalog describes (its rule files are named with it).</summary>
        public string ObjectType { get; set; }
    }
}
