/*
 * Holds one OBSCODE-tagged row: a code with its type, description, key, unit of measure and a
 * WTFactor value.
 */
namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    [DataExchangeName("OBSCODE")]
    public class ObservationCode : BaseAccessDataExchangeModel
    {
        [DataExchangeName("CODE")]
        public string? Code { get; set; }

        [DataExchangeName("CODETYPE")]
        public int? CodeType { get; set; }

        [DataExchangeName("DESCRIPT")]
        public string Description { get; set; }

        [DataExchangeName("OBKEY")]
        public int? ObKey { get; set; }

        [DataExchangeName("OBUOM")]
        public string ObUnitOfMeas { get; set; }

        /// <summary>
        /// WTFactor is a double?, unlike the decimal? measures on SCTV.
        /// </summary>
        [DataExchangeName("WTFACTOR")]
        public double? WTFactor { get; set; }
    }    
}
