namespace TORLATIX.ValvaRia.Standards.ObsParams
{
    /// <summary>
    /// A choice shown with a picture (e.g. a lateral's node type); Value is what is stored.
    /// </summary>
    public class ImageSelectionListItem
    {
        public object Value { get; set; }

        public string Text { get; set; }

        public override string ToString() => Text ?? Value?.ToString();
    }
}
