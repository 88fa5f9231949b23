/*
 * Holds one address as separate house number, street and suffix parts, plus city and district, and
 * converts between those three parts and a single street string. The two methods are not exact
 * inverses, because splitting may shorten the suffix and assigns parts by word count.
 */
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities
{
    public class HansenAddressInfo
    {
        public HansenAddressInfo()
        {
        }

        /// <summary>
        /// Combines the street address elements in properties HouseNumber, Street and SuffixOrStreetType to a single string.
        /// </summary>
        public string GetFullStreetName()
        {
            // Null parts become empty text, and Trim removes only outer spaces: HouseNumber "12",
            // Street null and suffix "AVE" give "12  AVE" with two inner spaces. All three parts
            // null or blank yields null rather than an empty string.
            string value = $"{HouseNumber} {Street} {SuffixOrStreetType}".Trim();
            if (value == string.Empty)
            {
                return null;
            }
            return value;
        }

        public void SetFromFullStreetName(string? fullStreetName, int? suffixLength)
        {
            // Only these three parts are reset; City and District keep their values, so a null
            // input simply clears the street parts.
            HouseNumber = null;
            Street = null;
            SuffixOrStreetType = null;

            if (fullStreetName == null) { return; }

            string[] values = fullStreetName.Trim().Split(' ');
            if (values.Length >= 3)
            {
                HouseNumber = values[0];

                // The last word is shortened only when it is longer than suffixLength: with
                // suffixLength 3, "Avenue" becomes "Ave", "Street" in any casing becomes "ST", and
                // "Rd" stays as it is.
                if (suffixLength.HasValue && values[values.Length - 1].Length > suffixLength)
                {
                    SuffixOrStreetType = GetSuffix(values[values.Length - 1], suffixLength.Value);
                }
                else
                {
                    SuffixOrStreetType = values[values.Length - 1];
                }

                // The words between the first and the last become the street: "12 North Main St"
                // gives Street "North Main".
                Street = string.Join(" ", values.Skip(1).Take(values.Length - 2)).Trim();
            }
            else if(values.Length == 2)
            {
                // With two words, whichever one parses as an int becomes the house number, and the
                // first word is tried first: "Main 12" gives HouseNumber "12" and Street "Main",
                // while "12A Main" matches neither.
                if(int.TryParse(values[0], out int _))
                {
                    HouseNumber = values[0];
                    Street = values[1];
                }
                else if(int.TryParse(values[1], out int _))
                {
                    HouseNumber = values[1];
                    Street = values[0];
                }
                else
                {
                    // Neither part is a house number, so the whole value is taken as the street name.
                    Street = fullStreetName;
                }
            }
            else
            {
                // A single word is taken as the street name.
                Street = fullStreetName;
            }
        }

        private string GetSuffix(string suffixFullName, int maxLength)
        {
            if(string.Equals(suffixFullName, "Street", StringComparison.OrdinalIgnoreCase))
            {
                return "ST";
            }
            else
            {
                return suffixFullName.Substring(0, maxLength); 
            }
        }

        public string City { get; set; }

        public string District { get; set; }
        
        public string Street { get; set; }

        public string HouseNumber {  get; set; }

        public string SuffixOrStreetType { get; set; }
    }
}
