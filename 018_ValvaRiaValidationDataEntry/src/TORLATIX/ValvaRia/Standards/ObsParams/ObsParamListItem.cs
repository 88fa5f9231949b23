namespace TORLATIX.ValvaRia.Standards.ObsParams
{
    /// <summary>
    /// A choice of a list value: the key the catalog knows it by, its text and, where the catalog
    /// gives one, the internal value stored instead of the key (e.g. "1" for the start of a
    /// continuous defect).
    /// </summary>
    public class ObsParamListItem
    {
        public string Key { get; set; }

        public string Text { get; set; }

        public string Internal { get; set; }

        public override string ToString() => string.IsNullOrEmpty(Text) ? Key : Key + " - " + Text;
    }
}
