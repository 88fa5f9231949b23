/*
 * Holds one observation record as a flat set of tagged properties. The abstract SMFO carries every
 * field, and the two concrete classes below differ only by their class-level DataExchangeName tag,
 * plus an INSPNO string on NewSectionObservationHansen. Nothing here validates or converts values;
 * the objects only hold them.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    #region Section / ManHole Observation


    public abstract class SMFO : BaseAccessDataExchangeModel
    {


        /// <summary>
        /// No constructor here creates this list, so it stays null until a caller assigns one.
        /// </summary>
        [DataExchangeName("SRCEIMAG")]
        public List<MediaHansen> Medias { get; set; }

        [DataExchangeName("COMMENTS")]
        public string Comments { get; set; }

        [DataExchangeName("COMPONENT")]
        public string Component { get; set; }

        /// <summary>
        /// Unlike the other numeric fields, this and Reldistto are non-nullable decimals, so an
        /// unset value reads as 0 rather than null.
        /// </summary>
        [DataExchangeName("RELDISTFR")]
        public decimal Reldistfr { get; set; }

        [DataExchangeName("RELDISTTO")]
        public decimal Reldistto { get; set; }

        [DataExchangeName("DEFECTPERCENT")]
        public int? Defectpercent { get; set; }

        [DataExchangeName("DISTFROM")]
        public decimal? Distfrom { get; set; }

        [DataExchangeName("DISTTO")]
        public decimal? Distto { get; set; }

        [DataExchangeName("GROUTED")]
        public string Grouted { get; set; }

        [DataExchangeName("INCH1")]
        public int? Inch1 { get; set; }

        [DataExchangeName("INCH2")]
        public int? Inch2 { get; set; }

        [DataExchangeName("INSPKEY")]
        public long? Inspkey { get; set; }

        [DataExchangeName("JOINT")]
        public string Joint { get; set; }

        [DataExchangeName("MEAS")]
        public decimal? Meas { get; set; }

        [DataExchangeName("MEASFROM")]
        public string Measfrom { get; set; }

        [DataExchangeName("MEDIALOC")]
        public string Medialoc { get; set; }

        [DataExchangeName("OBDEGREE")]
        public string Obdegree { get; set; }

        [DataExchangeName("OBCODE")]
        public string Obcode { get; set; }

        /// <summary>
        /// The tag uses a dotted form, unlike its neighbours, while the property name pairs it with
        /// Obcode.
        /// </summary>
        [DataExchangeName("OBSCODE.DESCRIPT")]
        public string ObcodeDescription { get; set; }
        [DataExchangeName("OBPOSFROM")]
        public string Obposfrom { get; set; }

        [DataExchangeName("OBPOSTO")]
        public string Obposto { get; set; }

        [DataExchangeName("OBSID")]
        public long? Obsid { get; set; }

        [DataExchangeName("OFFSET")]
        public decimal? Offset { get; set; }

        [DataExchangeName("OFFSETUOM")]
        public string Offsetuom { get; set; }

        [DataExchangeName("WIDTH")]
        public decimal? Width { get; set; }

        [DataExchangeName("WIDTHUOM")]
        public string Widthuom { get; set; }

    }

    /// <summary>
    /// This is the same tag as SectionHansen.SectionObservations, the list whose element type is
    /// this class.
    /// </summary>
    [DataExchangeName("SRCESMFO")]
    public class SectionObservationHansen : SMFO
    {

        public SectionObservationHansen() : base()
        {
        }
    }




    [DataExchangeName("NEWSMFO")]
    public class NewSectionObservationHansen : SMFO
    {
        /// <summary>
        /// SectionHansen also has an INSPNO-tagged property, named Inspno there; here the property
        /// name keeps the tag's upper-case spelling.
        /// </summary>
        [DataExchangeName("INSPNO")]
        public string INSPNO { get; set; }

        public NewSectionObservationHansen() : base()
        {
        }
    }
    #endregion Section / ManHole Observation
}
