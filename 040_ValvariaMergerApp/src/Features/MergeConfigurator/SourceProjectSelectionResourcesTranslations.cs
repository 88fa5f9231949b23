/*
 * Holds localized labels and tooltips for adding source projects from files or databases, each
 * looked up once with the property name as its key.
 */
using System.Linq;
using static TORLATIX.Core.Translation;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    public class SourceProjectSelectionResourcesTranslations
    {
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeConfigurator.SourceProjectSelectionResourcesTranslations";

        /// <summary>
        /// The texts come in pairs: a label and a tooltip naming the accepted file or database
        /// kinds.
        /// </summary>
        public static readonly string SelectTargetFileText = Txt(CLASS_NAME, nameof(SelectTargetFileText), "Select Target File");
        public static readonly string AddProjectFromFileToolTip = Txt(CLASS_NAME, nameof(AddProjectFromFileToolTip), "Add project from file (Sql CE, SqLite)");

        public static readonly string SelectTargetDatabaseText = Txt(CLASS_NAME, nameof(SelectTargetDatabaseText), "Select Target Database");
        public static readonly string AddProjectFromRemoteDatabaseToolTip = Txt(CLASS_NAME, nameof(AddProjectFromRemoteDatabaseToolTip), "Add project from remote database (SqlServer)");

        public static readonly string AddSourceFileText = Txt(CLASS_NAME, nameof(AddSourceFileText), "Add Source File");
        /// <summary>
        /// The key follows the property name exactly, including its lowercase t, so renaming the
        /// property changes the key.
        /// </summary>
        public static readonly string AddSourceDatabasetext = Txt(CLASS_NAME, nameof(AddSourceDatabasetext), "Add Source Database");
    }
}
