namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan.Messages.FromCleverscan
{
    /// <summary>
    /// One property of a node part as the scanning tool sends it: the property's name and its value
    /// as text.
    /// </summary>
    internal class PartPropertyValue
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
