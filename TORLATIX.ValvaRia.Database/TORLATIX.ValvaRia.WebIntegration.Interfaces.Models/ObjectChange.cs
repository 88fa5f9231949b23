namespace TORLATIX.ValvaRia.WebIntegration.Interfaces.Models
{
    /// <summary>One changed column of an object: its name and the values before and after.</summary>
    public class ObjectChange
    {
        public string Column { get; set; }

        public string OldValue { get; set; }

        public string NewValue { get; set; }
    }
}
