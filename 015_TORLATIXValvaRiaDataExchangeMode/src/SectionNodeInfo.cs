/*
 * Groups the data for one end node of a section: id, type, depth with unit, rim and grade figures,
 * and an address. The constructor creates Depth and Address, so SectionHansen can forward through
 * them without null checks.
 */
namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    public class SectionNodeInfo
    {
        public SectionNodeInfo()
        {
            Depth = new UOMValue();
            Address = new HansenAddressInfo();
        }

        #region Address properties
        public HansenAddressInfo Address { get; set; }

        /// <summary>
        /// These three accessors forward into Address and throw if Address has been set to null.
        /// </summary>
        public string __HouseNo { get => Address.HouseNumber; set => Address.HouseNumber = value; }

        public string __Street { get => Address.Street; set => Address.Street = value; }

        public string __Suffix { get => Address.SuffixOrStreetType; set => Address.SuffixOrStreetType = value; }


        #endregion Address properties
        public string AssetType { get; set; }

        public string Id { get; set; }


        public UOMValue Depth { get; set; }

        public decimal? GradeToInvert { get; set; }

        public string PostDir { get; set; }

        public string PreDir { get; set; }

        public decimal? RimToGrade { get; set; }

        public decimal? RimToInvert { get; set; }

        public string Type { get; set; }
    }
}
