using System.Linq;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.Core
{
    /// <summary>
    /// The country of the program's standards (TORLATIXCommon.Application.CountryType: the [General]
    /// Country setting, else the culture's region), for the settings that differ by country.
    /// </summary>
    public static class CountryLanguageHelper
    {
        private static readonly string[] NorthAmerica = { "US", "CA", "MX" };
        private static readonly string[] SouthAmerica = { "AR", "BO", "BR", "CL", "CO", "EC", "PE", "PY", "UY", "VE" };

        private static string Country => (TORLATIXCommon.Application.CountryType ?? string.Empty).ToUpperInvariant();

        public static bool IsNewZealand => Country == "NZ";

        public static bool IsJapan => Country == "JP";

        public static bool IsNorthAmericanCountry => NorthAmerica.Contains(Country);

        public static bool IsSouthAmericanCountry => SouthAmerica.Contains(Country);
    }
}
