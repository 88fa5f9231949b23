using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    /// <summary>
    /// A section record for the NEWSCTV table, with the new inspection number and its observations.
    /// </summary>
    [DataExchangeName("NEWSCTV")]
    public class NewSectionExtendedHansen : SCTV
    {
        /// <summary>
        /// Specifies the new inspection identifier for the inspection to be created
        /// </summary>
        [DataExchangeName("NEWINSPNO")]
        public string NEWINSPNO { get; set; }

        /// <summary>
        /// Used as a key to identify existing records.  For example, INSPNO in NEWSCTV records updates the inspection with matching INSPNO in the ValvaRia database (with other attributes).
        /// </summary>
        [DataExchangeName("INSPNO")]
        public string INSPNO { get; set; }

        /// <summary>
        /// Not created in the constructor, so it is null until assigned.
        /// </summary>
        [DataExchangeName("NEWSMFO")]
        public List<NewSectionObservationHansen> NewSectionObservations { get; set; }
    }
}
