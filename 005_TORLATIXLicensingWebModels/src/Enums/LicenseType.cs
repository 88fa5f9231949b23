namespace TORLATIX.Licensing.WebModels.Enums
{
    public enum LicenseType
    {
        /// <summary>
        /// Flex Lite or Lane
        /// </summary>
        Basic = 0, // ValvaRia Lane
        /// <summary>
        /// Values 1 to 3 are not defined, so casting a stored 1, 2 or 3 produces an unnamed value.
        /// </summary>
        Trial = 4, // Trial 30-day license
        /// <summary>
        /// Flex Pro or Enterprise License. Features can be flagged and maintained independent of the type, if the type is Funk.
        /// </summary>
        Custom = 5, // Funk of gewisse Features (vorher PersonalFlyabilityLicense, FlyAnybilityLicense)


        /// <summary>
        /// ValvaRia Web
        /// </summary>
        SubAccount = 6, // Funk
    }
}
