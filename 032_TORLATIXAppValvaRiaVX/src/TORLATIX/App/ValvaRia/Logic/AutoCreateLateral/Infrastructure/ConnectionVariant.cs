namespace TORLATIX.App.ValvaRia.Logic.AutoCreateLateral.Infrastructure
{
    /// <summary>
    /// One rule of creating connections automatically: a lateral's lower node named by
    /// LowerNodeNamePattern with type LowerNodeType, its upper node named by UpperNodeNamePattern
    /// with type UpperNodeNodeType.
    /// </summary>
    public class ConnectionVariant
    {
        public string LowerNodeNamePattern { get; set; }

        public string LowerNodeType { get; set; }

        public string UpperNodeNamePattern { get; set; }

        public string UpperNodeNodeType { get; set; }
    }
}
