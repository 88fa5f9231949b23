/*
 * Exposes the drawing program's texts as properties, each looked up anew on every read under
 * CLASS_NAME and a key equal to the property's name, passing the English text along.
 */
using TORLATIX.Core;

namespace ValvaRia.Draw
{
    /// <summary>
    /// Texts of the drawing program, looked up in the current language.
    /// </summary>
    public static class Translations
    {
        /// <summary>
        /// Shared as the first argument of every lookup, grouping these keys under the program's
        /// namespace.
        /// </summary>
        private const string CLASS_NAME = "ValvaRia.Draw";

        public static string ProjectDistanceUnitM => Translation.Txt(CLASS_NAME, "ProjectDistanceUnitM", "m");

        public static string ProjectDistanceUnitInch => Translation.Txt(CLASS_NAME, "ProjectDistanceUnitInch", "in");

        /// <summary>
        /// The English text follows the file dialog filter format: label and pattern pairs joined
        /// by '|', three pairs here.
        /// </summary>
        public static string ImageSaveFileDialogFilter => Translation.Alt(CLASS_NAME, "ImageSaveFileDialogFilter",
            "PNG image (*.png)|*.png|JPEG image (*.jpg)|*.jpg|Bitmap image (*.bmp)|*.bmp");

        public static string ProjectFileDialogFilter => Translation.Alt(CLASS_NAME, "ProjectFileDialogFilter", "drw files (*.drw)|*.drw");

        public static string MessageWorkspaceResize => Translation.Msg(CLASS_NAME, "MessageWorkspaceResize",
            "The new background image differs in size from the page. Resize the page to the image?");

        public static string CaptionWorkspaceResize => Translation.Txt(CLASS_NAME, "CaptionWorkspaceResize", "Page size");

        public static string MessageSaveChanges => Translation.Msg(CLASS_NAME, "MessageSaveChanges",
            "The project has unsaved changes. Save them first?");

        public static string CaptionSaveChanges => Translation.Txt(CLASS_NAME, "CaptionSaveChanges", "Save project");
    }
}
