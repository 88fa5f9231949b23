namespace TORLATIX.ValvaRia.Data.Enums
{
	/// <summary>Language of a catalog, by the two-letter ISO language code its header gives (CAT_Language).</summary>
	public enum CatalogLanguage
	{
		CS, DA, DE, EN, ES, FI, FR, IT, NL, NO, PL, SV,
	}
}
