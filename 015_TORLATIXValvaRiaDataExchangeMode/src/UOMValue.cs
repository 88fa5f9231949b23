/*
 * Pairs a nullable decimal with a unit string; ToString joins them with one space, so a null Value
 * with "ft" gives " ft".
 */
namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    public class UOMValue
    {
        public decimal? Value { get; set; }
        public string UnitOfMeasure { get; set; }
        public override string ToString()
        {
            return $"{Value} {UnitOfMeasure}";
        }
    }




}
