namespace TORLATIX.ValvaRia.Data.Enums
{
	/// <summary>Country of a catalog, by the two-letter ISO region code its header gives (CAT_Country).</summary>
	public enum CatalogCountry
	{
		AT, AU, BE, CA, CH, CZ, DE, DK, ES, FI, FR, GB, IE, IT, NL, NO, NZ, PL, SE, US,
	}
}
