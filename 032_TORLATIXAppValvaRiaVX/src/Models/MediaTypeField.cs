namespace TORLATIX.App.ValvaRia.VX.Models
{
    /// <summary>
    /// One media type of an observation offered for deletion: the media row type ("PI1", "CLI",
    /// "SCA", ...) and the caption shown for it in the list.
    /// </summary>
    public class MediaTypeField
    {
        public MediaTypeField(string mmType, string caption)
        {
            MMType = mmType;
            Caption = caption;
        }

        public string MMType { get; }

        public string Caption { get; }

        public override string ToString() => Caption;
    }
}
