/*
 * Makes SCTV usable as a concrete type tagged SRCESCTV, adding no members of its own.
 */
namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    [DataExchangeName("SRCESCTV")]
    public class SectionExtendedHansen : SCTV
    {
    }
}
