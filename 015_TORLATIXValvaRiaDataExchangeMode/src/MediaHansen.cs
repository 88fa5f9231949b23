/*
 * Holds one SRCEIMAG-tagged media record, the element type of
 * HansenStandardModel.ObservationMediaFiles.
 */
namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    [DataExchangeName("SRCEIMAG")]
    public class MediaHansen : BaseAccessDataExchangeModel
    {
        [DataExchangeName("Catid")]
        public string? Catid { get; set; }

        /// <summary>
        /// The keys are long?, which is wider than the int? keys on HansenInfo.
        /// </summary>
        [DataExchangeName("CATKEY")]
        public long? Catkey { get; set; }

        [DataExchangeName("IMGID")]
        public string? Imgid { get; set; }

        /// <summary>
        /// Imgpath is the only string here that is not declared nullable.
        /// </summary>
        [DataExchangeName("IMGPATH")]
        public string Imgpath { get; set; }

        [DataExchangeName("INSPKEY")]
        public long? Inspkey { get; set; }

        [DataExchangeName("INSPNO")]
        public string? Inspno { get; set; }

        [DataExchangeName("OBSID")]
        public long? Obsid { get; set; }
    }
}
