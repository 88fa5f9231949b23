/*
 * Holds the translated user and meta database captions for the database info window, looked up
 * once under this class's full name as scope.
 */
namespace Valvaria.Merger.App.Features.DatabaseInfo;

using TORLATIX.Core;

public class DatabaseInfoWindowTranslations
{
    const string CLASS_NAME = $"{nameof(Valvaria)}.{nameof(Merger)}.App.{nameof(Features)}.{nameof(DatabaseInfo)}.{nameof(DatabaseInfoWindowTranslations)}";

    public static readonly string UserDatabaseText = Translation.Txt(CLASS_NAME, "UserDatabaseText", "User database:");
    public static readonly string MetaDatabaseText = Translation.Txt(CLASS_NAME, "MetaDatabaseText", "Meta database:");
}
