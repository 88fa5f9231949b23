using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX.TranslationsCompatibility
{
    /// <summary>Texts shown when edited objects are saved.</summary>
    public static class TranslationsFromDataUpdateHandler
    {
        private const string CLASS_NAME = "DataUpdateHandler";

        /// <summary>
        /// The message on duplicate keys: {0} the key, {1} how many other objects have it, {2} their
        /// sort orders.
        /// </summary>
        public static string DuplicatesMessage(SewerItemType type)
        {
            return type == SewerItemType.Node || type == SewerItemType.NODE || type == SewerItemType.Manhole
                ? Translation.Msg(CLASS_NAME, "DuplicateNodes", "The node key '{0}' is used {1} more time(s), at sort order(s) {2}.")
                : Translation.Msg(CLASS_NAME, "DuplicateSections", "The section key '{0}' is used {1} more time(s), at sort order(s) {2}.");
        }
    }
}
