namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// Identifies an inspection catalog edition, e.g. base type "BRAREZA" with custom type "PACP-8".
    /// </summary>
    public class Catalog
    {
        public string BaseType { get; set; }

        public string CustomType { get; set; }

        public string Country { get; set; }

        public string Language { get; set; }
    }
}
