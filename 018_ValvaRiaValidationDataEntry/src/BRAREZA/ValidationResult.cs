using System.Collections.Generic;

namespace ValvaRia.Validation.DataEntry.BRAREZA
{
    /// <summary>
    /// Messages collected by the data-entry checks; without any message the entry is valid.
    /// </summary>
    public class ValidationResult
    {
        public List<string> Messages { get; } = new List<string>();

        public bool IsValid
        {
            get { return Messages.Count == 0; }
        }
    }
}
