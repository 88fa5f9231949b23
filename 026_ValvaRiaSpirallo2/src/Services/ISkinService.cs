namespace ValvaRia.Spirallo2.Services
{
    /// <summary>
    /// Applies DevExpress skins by name and tells dark skins apart, so that colours can follow the
    /// theme.
    /// </summary>
    public interface ISkinService
    {
        /// <summary>
        /// Applies the specified DevExpress skin by name.
        /// </summary>
        /// <param name="skinName">The name of the skin to apply.</param>
        void ApplySkin(string skinName);

        /// <summary>
        /// Determines whether the specified skin is a dark theme.
        /// </summary>
        /// <param name="skinName">The name of the DevExpress skin.</param>
        /// <returns>true if the skin is a dark theme, false otherwise.</returns>
        bool IsDarkSkin(string skinName);
    }
}
