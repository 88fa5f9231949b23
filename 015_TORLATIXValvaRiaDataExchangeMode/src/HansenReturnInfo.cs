/*
 * Holds one RETURNINFO-tagged record, the element type of HansenStandardModel.ReturnInfos, as
 * nullable properties with no logic.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    [DataExchangeName("RETURNINFO")]
    public class HansenReturnInfo : BaseAccessDataExchangeModel
    {
        /// <summary>
        /// Uses the same PROGNAME tag as HansenInfo.ProgName, but under a different property name.
        /// </summary>
        [DataExchangeName("PROGNAME")]
        public string? ProgramName { get; set; }

        [DataExchangeName("Version")]
        public string? Version { get; set; }

        [DataExchangeName("Compcode")]
        public string? CompCode { get; set; }

        [DataExchangeName("ActType")]
        public string? ActType { get; set; }

        [DataExchangeName("GrpProjNo")]
        public string? GroupProjectNo { get; set; }

        [DataExchangeName("JobNo")]
        public string? JobNo { get; set; }

        /// <summary>
        /// ObsId is a string here, while MediaHansen holds its OBSID as a long?.
        /// </summary>
        [DataExchangeName("ObsID")]
        public string? ObsId { get; set; }

        /// <summary>
        /// DtTm is held as a DateTime?, like DTTM on HansenInfo.
        /// </summary>
        [DataExchangeName("DtTm")]
        public DateTime? Date { get; set; }

        [DataExchangeName("Company")]
        public string? Company { get; set; }

        [DataExchangeName("Name")]
        public string? Name { get; set; }

        [DataExchangeName("OutFileName")]
        public string? OutFileName { get; set; }

        [DataExchangeName("DataFileName")]
        public string? DataFileName { get; set; }

        [DataExchangeName("RefFileName")]
        public string? RefFileName { get; set; }

        [DataExchangeName("ErrorCode")]
        public int? ErrorCode { get; set; }

        [DataExchangeName("ErrorDesc")]
        public string? ErrorDescription { get; set; }
    }
}
