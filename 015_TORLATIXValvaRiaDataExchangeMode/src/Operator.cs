/*
 * Holds one OPERATOR-tagged person record, the element type of HansenStandardModel.Operators.
 */
namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    [DataExchangeName("OPERATOR")]
    public class Operator : BaseAccessDataExchangeModel
    {
        [DataExchangeName("CERTNO")]
        public string? CertNo { get; set; }

        [DataExchangeName("CERTTYPE")]
        public string? CertType { get; set; }

        [DataExchangeName("CODE")]
        public string? Code { get; set; }

        [DataExchangeName("CREWLEAD")]
        public string? CrewLead { get; set; }

        [DataExchangeName("FIRSTNAME")]
        public string? FirstName { get; set; }

        [DataExchangeName("LASTNAME")]
        public string? LastName { get; set; }

        /// <summary>
        /// Name is stored apart from FirstName and LastName; nothing here builds one from the
        /// others, so each must be set on its own.
        /// </summary>
        [DataExchangeName("NAME")]
        public string? Name { get; set; }
    }
}
