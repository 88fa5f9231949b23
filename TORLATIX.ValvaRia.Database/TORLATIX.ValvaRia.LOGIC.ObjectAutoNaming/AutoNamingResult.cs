namespace TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming
{
    /// <summary>The name an object gets; null parts stay as they are.</summary>
    public class AutoNamingResult
    {
        public string NewKey { get; set; }

        public string NewAssetNumber { get; set; }
    }
}
