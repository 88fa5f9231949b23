/*
 * Holds one INFO-tagged record as nullable properties, each tied by its DataExchangeName to a
 * field name. There is no logic, so values are only stored and read back.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    /// <summary>
    /// This class tag matches the tag on HansenStandardModel.Infos.
    /// </summary>
    [DataExchangeName("INFO")]
    public class HansenInfo : BaseAccessDataExchangeModel
    {
        [DataExchangeName("PROGNAME")]
        public string? ProgName { get; set; }

        [DataExchangeName("VERSION")]
        public string? Version { get; set; }

        [DataExchangeName("CLIENT")]
        public string? Client { get; set; }

        [DataExchangeName("CLIENTID")]
        public string? ClientId { get; set; }

        [DataExchangeName("COMMENTS")]
        public string? Comments { get; set; }

        [DataExchangeName("PROJDESC")]
        public string? ProjectDescription { get; set; }

        [DataExchangeName("PROJECT")]
        public string? Project { get; set; }

        [DataExchangeName("CATID")]
        public string? CatId { get; set; }

        /// <summary>
        /// CatKey is an int?, while CatId is a string; nothing here links the two.
        /// </summary>
        [DataExchangeName("CATKEY")]
        public int? CatKey { get; set; }

        [DataExchangeName("PROJTYPE")]
        public string? ProjectType { get; set; }

        /// <summary>
        /// These attribute strings are mixed case, unlike the upper-case names around them, and
        /// they are kept exactly as written.
        /// </summary>
        [DataExchangeName("ActKey")]
        public int? ActKey { get; set; }

        [DataExchangeName("ActCode")]
        public string? ActCode { get; set; }

        [DataExchangeName("COMPCODE")]
        public string? CompCode { get; set; }

        [DataExchangeName("COMPDESC")]
        public string? CompDescription { get; set; }

        [DataExchangeName("COMPTYPE")]
        public int? CompType { get; set; }

        [DataExchangeName("COUNTRY")]
        public string? Country { get; set; }

        /// <summary>
        /// DbCatVer and Date are held as DateTime? rather than text, and null means that no value
        /// was set.
        /// </summary>
        [DataExchangeName("DBCATVER")]
        public DateTime? DbCatVer { get; set; }

        [DataExchangeName("INSPTYPE")]
        public string? InspType { get; set; }

        [DataExchangeName("INSPTYPEDESC")]
        public string? InspTypeDescription { get; set; }

        [DataExchangeName("SERVER")]
        public string? Server { get; set; }

        [DataExchangeName("Source")]
        public string? Source { get; set; }

        [DataExchangeName("DTTM")]
        public DateTime? Date { get; set; }

        [DataExchangeName("DEST")]
        public string? Dest { get; set; }

        [DataExchangeName("SERIALNO")]
        public string? SerialNo { get; set; }

        /// <summary>
        /// Modules is a short?, so it holds only values from -32768 to 32767.
        /// </summary>
        [DataExchangeName("MODULES")]
        public short? Modules { get; set; }
        [DataExchangeName("REGNAME")]
        public string? RegName { get; set; }

        [DataExchangeName("REGNO")]
        public string? RegNo { get; set; }

        [DataExchangeName("WINDOWS")]
        public string? Windows { get; set; }

        [DataExchangeName("WINVER")]
        public string? WindowsVer { get; set; }

        /// <summary>
        /// ErrorCode and ErrorDescription mirror the same pair on HansenReturnInfo, although the
        /// attribute strings differ in case, and ERRORDESC differs from ErrorDesc.
        /// </summary>
        [DataExchangeName("ERRORCODE")]
        public int? ErrorCode { get; set; }

        [DataExchangeName("ERRORDESC")]
        public string? ErrorDescription { get; set; }
    }
}
